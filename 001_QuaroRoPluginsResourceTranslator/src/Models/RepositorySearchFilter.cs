using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.ResourceTranslator.Models
{
    /// <summary>
    /// Paging and filter criteria for one comparison query between a source and a destination
    /// language. StartAt is a zero-based row index and Take is a row count, so StartAt 40 with Take
    /// 20 asks for rows 40 to 59.
    /// </summary>
    public class RepositorySearchFilter
    {
        /// <summary>
        /// Gets/Sets the index of the first row of the resultset. Default 0.
        /// </summary>
        public int StartAt { get; set; }
        /// <summary>
        /// Gets/Sets the number of returned rows.
        /// </summary>
        public int Take { get; set; }

        /// <summary>
        /// Gets/Sets the resource name to filter.
        /// </summary>
        public SearchFilter NameFilter { get; set; }

        /// <summary>
        /// Gets/Sets the source language.
        /// </summary>
        public Language SourceLanguage { get; set; }

        /// <summary>
        /// Gets/Sets the source resource values to filter.
        /// </summary>
        public ValueSearchFilter SourceFilter { get; set; }

        /// <summary>
        /// Gets/Sets the destination language.
        /// </summary>
        public Language DestinationLanguage { get; set; }

        /// <summary>
        /// Gets/Sets the destination resource values to filter.
        /// </summary>
        public ValueSearchFilter DestinationFilter { get; set; }

        /// <summary>
        /// Gets/Sets the flag to get only the resources that have the same value for both languages.
        /// </summary>
        public bool OnlySameValues { get; set; }

        /// <summary>
        /// Gets/Sets a value to indicate the IsLicensed.
        /// </summary>
        public bool IsLicensed { get; set; }

        /// <summary>
        /// Gets/Sets a value to indicate the result order.
        /// </summary>
        public ResultOrder Order { get; set; }
    }
}
