namespace QuaroRo.Plugins.ResourceTranslator
{
    /// <summary>
    /// Chooses how a search term is compared to entries; Contains is zero, so it is the default
    /// value.
    /// </summary>
    public enum MatchOperation
    {
        /// <summary>
        /// Filtering and applying the operations contains
        /// </summary>
        Contains = 0,

        /// <summary>
        /// Filtering and applying the operations start with.
        /// </summary>
        StartWith = 1
    }
}
