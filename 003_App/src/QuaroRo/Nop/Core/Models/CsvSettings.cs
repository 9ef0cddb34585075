namespace QuaroRo.Nop.Core.Models
{
    /// <summary>
    /// Represents the settings of a csv file
    /// </summary>
    public class CsvSettings
    {
        /// <summary>
        /// Gets or sets the delimiter
        /// </summary>
        public string Delimiter { get; set; }

        /// <summary>
        /// Gets or sets the file name of the csv file
        /// </summary>
        public string FileName { get; set; }
    }
}
