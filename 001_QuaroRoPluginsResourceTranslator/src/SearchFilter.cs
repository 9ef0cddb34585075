namespace QuaroRo.Plugins.ResourceTranslator
{
    /// <summary>
    /// Represents a search field in a search.
    /// </summary>
    public class SearchFilter
    {
        /// <summary>
        /// Gets or sets the operator that will check the field.
        /// </summary>
        public MatchOperation Operation { get; set; }

        /// <summary>
        /// Gets or sets the value being checked against.
        /// </summary>
        public string Value { get; set; }
    }
}
