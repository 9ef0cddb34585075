namespace QuaroRo.Plugins.ResourceTranslator
{
    /// <summary>
    /// Represents how a search should order results.
    /// </summary>
    public class ResultOrder
    {
        /// <summary>
        /// Gets or sets the property that the order will be based on.
        /// </summary>
        public OrderBy OrderBy { get; set; }

        /// <summary>
        /// Gets or sets the order direction.
        /// </summary>
        public OrderDirection OrderDirection { get; set; }
    }
}
