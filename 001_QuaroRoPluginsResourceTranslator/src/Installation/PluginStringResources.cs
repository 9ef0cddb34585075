namespace QuaroRo.Plugins.ResourceTranslator.Installation
{
    /// <summary>
    /// Resource keys used to look up localized text for the plugin's labels, export options,
    /// notifications and errors. Renaming a key breaks the lookup of any text already stored under
    /// the old key.
    /// </summary>
    public sealed class PluginStringResources
    {
        /// <summary>
        ///  Gets plugin name.
        /// </summary>
        public const string ResourceTranslatorPluginName = "QuaroRo.ResourceTranslator.Label.PluginName";

        /// <summary>
        /// Gets From string for translation.
        /// </summary>
        public const string LabelTranslateFrom = "QuaroRo.ResourceTranslator.Label.SourceLanguage";

        /// <summary>
        /// Gets To string for translation.
        /// </summary>
        public const string LabelTranslateTo = "QuaroRo.ResourceTranslator.Label.DestinationLanguage";

        /// <summary>
        /// Gets filter conditions string.
        /// </summary>
        public const string LabelFilterConditions = "QuaroRo.ResourceTranslator.PrimaryFilter.Label.FilterConditions";

        /// <summary>
        /// Gets first  resource translated string.
        /// </summary>
        public const string ShowSettingsFirstResourceNotTranslated = "QuaroRo.ResourceTranslator.PrimaryFilter.Label.SourceResourceNotTranslated";

        /// <summary>
        /// Gets Second resource translated string.
        /// </summary>
        public const string ShowSettingsSecondResourceNotTranslated = "QuaroRo.ResourceTranslator.PrimaryFilter.Label.DestinationResourceNotTranslated";

        /// <summary>
        /// Gets All Resources string.
        /// </summary>
        public const string ShowSettingsAllResources = "QuaroRo.ResourceTranslator.PrimaryFilter.Label.AllResources";

        /// <summary>
        /// Gets Same Resources string.
        /// </summary>
        public const string ShowSettingsSameResources = "QuaroRo.ResourceTranslator.PrimaryFilter.Label.SameResources";

        /// <summary>
        /// Gets string label download.
        /// </summary>
        public const string SectionLabelDownload = "QuaroRo.ResourceTranslator.Label.ExportSection";

        /// <summary>
        /// Gets labelCurrent Page only string resource key.
        /// </summary>
        public const string LabelCurrentPageOnly = "QuaroRo.ResourceTranslator.Label.CurrentPageOnly";

        /// <summary>
        /// Gets delimiter string resource key.
        /// </summary>
        public const string LabelDelimiter = "QuaroRo.ResourceTranslator.Label.Delimiter";

        /// <summary>
        /// Gets delimiter default option string resource key.
        /// </summary>
        public const string LabelDelimiterOptionDefault = "QuaroRo.ResourceTranslator.Label.Delimiter.CurrentCulture";

        /// <summary>
        /// Gets comma delimiter opion string resource key.
        /// </summary>
        public const string LabelDelimiterComma = "QuaroRo.ResourceTranslator.Label.Delimiter.Comma";

        /// <summary>
        /// Gets delimiter semicolon option string resource key.
        /// </summary>
        public const string LabelDelimiterSemicolon = "QuaroRo.ResourceTranslator.Label.Delimiter.Semicolon";

        /// <summary>
        /// Gets Download string resource key.
        /// </summary>
        public const string ButtonDownload = "QuaroRo.ResourceTranslator.Label.Button";

        /// <summary>
        /// Gets editor string button value.
        /// </summary>
        public const string LabelEditor = "QuaroRo.Core.Label.Editor";

        /// <summary>
        /// Gets the category of the plugin's customer activity types.
        /// </summary>
        public const string CustomerActivityCategoryForTypes = "QuaroRo.ResourceTranslator.CustomerActivity.Category";

        /// <summary>
        /// Gets name of Customer Activity Locale Resources update.
        /// </summary>
        public static readonly string CustomerActivityUpdateResourceName = App.Diagnostics.EmbeddedStringTable.ReadString(2419);

        /// <summary>
        /// Gets old message of Customer Activity Locale Resources update.
        /// </summary>
        public static readonly string CustomerActivityUpdateResourceMessageOldEmpty = App.Diagnostics.EmbeddedStringTable.ReadString(2544);

        /// <summary>
        /// Gets new message with new of Customer Activity Locale Resources update..
        /// </summary>
        public static readonly string CustomerActivityUpdateResourceMessageNewEmpty = App.Diagnostics.EmbeddedStringTable.ReadString(2667);

        /// <summary>
        /// Gets message with difference of Customer Activity Locale Resources update.
        /// </summary>
        public static readonly string CustomerActivityUpdateResourceMessageDifferent = App.Diagnostics.EmbeddedStringTable.ReadString(2790);

        /// <summary>
        /// Gets notification of successful updating locale resource.
        /// </summary>
        public const string NotificationsUpdatedResourceSuccessful = "QuaroRo.ResourceTranslator.Notification.Successful";

        /// <summary>
        /// Gets notification of failed updating locale resource.
        /// </summary>
        public const string NotificationsUpdatedResourceFailed = "QuaroRo.ResourceTranslator.Notification.Failed";

        /// <summary>
        /// Gets error message when the translation source and destination languages are the same.
        /// </summary>
        public const string ErrorSameLanguages = "QuaroRo.ResourceTranslator.ErrorMessage.SameLanguages";

        /// <summary>
        /// Gets error not supported filter message.
        /// </summary>
        public const string ErrorNotSupportedFilter = "QuaroRo.ResourceTranslator.ErrorMessage.NotSupportedFilter";

        /// <summary>
        /// Gets error message when the source language is not found.
        /// </summary>
        public const string ErrorSourceLanguageNotFound = "QuaroRo.ResourceTranslator.ErrorMessage.SourceNotFound";

        /// <summary>
        /// Gets error message when the destination language is not found.
        /// </summary>
        public const string ErrorDestinationLanguageNotFound = "QuaroRo.ResourceTranslator.ErrorMessage.DestinationNotFound";

        /// <summary>
        /// Gets error message when the query is not valid.
        /// </summary>
        public const string ErrorInvalidQuery = "QuaroRo.ResourceTranslator.ErrorMessage.InvalidQuery";
    }
}
