namespace QuaroRo.Nop.Plugins.PropertyTranslator.Installation
{
    /// <summary>
    /// Resource keys of the translator's admin page; the plugin's other keys are in
    /// PluginStringResources.
    /// </summary>
    public sealed class PropertyTranslatorStringResources
    {
        public const string CommonProducts = "QuaroRo.PropertyTranslator.Label.Products";
        public const string CommonFilterQuery = "QuaroRo.PropertyTranslator.Label.FilterQuery";
        public const string CommonFieldName = "QuaroRo.PropertyTranslator.Label.FieldName";
        public const string CommonLanguage = "QuaroRo.PropertyTranslator.Label.Language";
        public const string CommonValue = "QuaroRo.PropertyTranslator.Label.Value";
        public const string CommonDefault = "QuaroRo.PropertyTranslator.Label.Default";

        /// <summary>
        /// Column labels; their texts hold {FIELDNAME}, {LOCALE}, {VALUE} and {DEFAULT}, which are
        /// replaced by the texts of the keys above.
        /// </summary>
        public const string FieldValueLabel = "QuaroRo.PropertyTranslator.Label.FieldValue";
        public const string FieldLocalizedValueLabel = "QuaroRo.PropertyTranslator.Label.FieldLocalizedValue";
        public const string FieldDefaultValueLabel = "QuaroRo.PropertyTranslator.Label.FieldDefaultValue";
        public const string FieldSearchValueLabel = "QuaroRo.PropertyTranslator.Label.FieldSearchValue";

        public const string LoadingTranslatedValuesLabel = "QuaroRo.PropertyTranslator.Label.LoadingTranslatedValues";
        public const string SearchByPlaceholderLabel = "QuaroRo.PropertyTranslator.Label.SearchByPlaceholder";
        public const string CommonSearchOperationFailedTryAgain = "QuaroRo.PropertyTranslator.ErrorMessage.SearchFailedTryAgain";
        public const string CommonSearchResultsNotFound = "QuaroRo.PropertyTranslator.Label.ResultsNotFound";
        public const string GridUnclassifiedLabel = "QuaroRo.PropertyTranslator.Label.Unclassified";
        public const string CommonGoBackAction = "QuaroRo.PropertyTranslator.Label.GoBack";

        /// <summary>
        /// Header labels of the exported CSV file.
        /// </summary>
        public const string CsvName = "Admin.Platform.Localization.CSV.Name";
        public const string CsvFirstLanguage = "Admin.Platform.Localization.CSV.FirstLanguage";
        public const string CsvSecondLanguage = "Admin.Platform.Localization.CSV.SecondLanguage";
    }
}
