namespace QuaroRo.Plugins.Core.Models
{
    /// <summary>
    /// Machine an operation runs on, as written into log entries.
    /// </summary>
    public class UserMachine
    {
        public string MachineName { get; set; }

        public string MemorySizeFormatted { get; set; }
    }
}
