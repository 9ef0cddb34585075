namespace QuaroRo.Nop.Plugins.ResourceTranslator
{
    /// <summary>
    /// Fixed values of the translator pages. Being in this namespace, the class hides the global
    /// Constants namespace (PluginDescriptor), which is reached as global::Constants.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Smallest grid page size; the translator service also reads at least 5 rows.
        /// </summary>
        public const int MIN_PAGE_SIZE = 5;

        /// <summary>
        /// Start row of an export of all records (StartAt is zero-based).
        /// </summary>
        public const int ONLY_PAGE = 0;

        /// <summary>
        /// Page size of an export of all records.
        /// </summary>
        public const int ALL_RECORDS = int.MaxValue;

        public const string APPLICATION_OCTET_STREAM = "application/octet-stream";

        /// <summary>
        /// Grid filter operators.
        /// </summary>
        public const string CONTAINS = "contains";

        public const string STARTS_WITH = "startswith";

        public const string COMMA = ",";

        public const string SEMICOLON = ";";

        /// <summary>
        /// Product page linked from the licence notice; none is known, as in the base controller.
        /// </summary>
        public const string PRODUCT_URL = "";
    }
}
