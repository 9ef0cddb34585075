namespace QuaroRo.Plugins.ResourceTranslator
{
    /// <summary>
    /// Contains a value field and whether it should be checked to have a value.
    /// </summary>
    public class ValueSearchFilter
    {
        /// <summary>
        /// Gets or sets the value that will be checked.
        /// </summary>
        public SearchFilter Filter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value should be checked if it is empty.
        /// </summary>
        public bool ValueIsEmpty { get; set; }
    }
}
