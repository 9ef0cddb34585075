namespace QuaroRo.Plugins.ResourceTranslator
{
    using QuaroRo.Plugins.Core.Models;

    /// <summary>
    /// Provides search fields for language resources.
    /// </summary>
    public class ResourceSearchQuery
    {
        /// <summary>
        /// ResultOrder has no setter, so this constructor is its only assignment; it is never null,
        /// and callers change ordering through its OrderBy and OrderDirection. The other reference
        /// properties start as null, and StartAt and Count start at zero, until a caller sets them.
        /// StartAt is the zero-based index of the first record to read and Count caps how many
        /// records come back.
        /// </summary>
        public ResourceSearchQuery()
        {
            // Setup defaults.
            this.ResultOrder = new ResultOrder();
        }

        /// <summary>
        /// Gets or sets the language that resources are being translated from.
        /// </summary>
        public Language SourceLanguage { get; set; }

        /// <summary>
        /// Gets or sets the language that resources are being translated to.
        /// </summary>
        public Language DestinationLanguage { get; set; }

        /// <summary>
        /// Gets or sets the filter parameters for the Source field.
        /// </summary>
        public SearchFilter SourceFilter { get; set; }

        /// <summary>
        /// Gets or sets the filter parameters for the Destination field.
        /// </summary>
        public SearchFilter DestinationFilter { get; set; }

        /// <summary>
        /// Gets or sets the filter parameters for the ResourceName field.
        /// </summary>
        public SearchFilter ResourceNameFilter { get; set; }

        /// <summary>
        /// Gets or sets the primary filter for checking fields.
        /// </summary>
        public PrimaryFilter PrimaryFilter { get; set; }

        /// <summary>
        /// Gets the properties that the result should be ordered by.
        /// </summary>
        public ResultOrder ResultOrder { get; }

        /// <summary>
        /// Gets or sets the index from where reading should start.
        /// </summary>
        public int StartAt { get; set; }

        /// <summary>
        /// Gets or sets the amount of records to get.
        /// </summary>
        public int Count { get; set; }
    }
}
