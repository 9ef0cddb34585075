/*
 * Collects the string keys under which the property translator's user-facing texts are stored and
 * looked up: labels, filter options, export settings, notifications, error messages, editor-switch
 * prompts and configuration texts. Nearly all keys share the QuaroRo.PropertyTranslator. prefix
 * followed by a group segment such as Label, PrimaryFilter.Label, ErrorMessage or
 * ConfigurationModel. Most members are compile-time constants, while four customer-activity names
 * are static readonly fields whose values carry no prefix. No member holds state, and no call
 * order is needed.
 */
namespace QuaroRo.Plugins.PropertyTranslator.Installation
{
    /// <summary>
    /// Sealed, so no type can derive from it. The const values are copied into any assembly
    /// compiled against them, so changing one needs that assembly rebuilt.
    /// </summary>
    public sealed class PluginStringResources
    {
        /// <summary>
        /// The name key and PluginDescription further down share the Label segment.
        /// </summary>
        public const string PropertyTranslatorPluginName = "QuaroRo.PropertyTranslator.Label.PluginName";
        /// <summary>
        /// The field names say From and To, but the keys say FirstLanguage and SecondLanguage; the
        /// First and Second filter keys below follow the key wording.
        /// </summary>
        public const string LabelTranslateFrom = "QuaroRo.PropertyTranslator.Label.FirstLanguage";
        public const string LabelTranslateTo = "QuaroRo.PropertyTranslator.Label.SecondLanguage";

        /// <summary>
        /// Filter keys add a PrimaryFilter segment before Label, which keeps them apart from the
        /// plain Label keys.
        /// </summary>
        public const string LabelFilterConditions = "QuaroRo.PropertyTranslator.PrimaryFilter.Label.FilterConditions";
        public const string ShowSettingsFirstResourceNotTranslated = "QuaroRo.PropertyTranslator.PrimaryFilter.Label.FirstResourceNotTranslated";
        public const string ShowSettingsSecondResourceNotTranslated = "QuaroRo.PropertyTranslator.PrimaryFilter.Label.SecondResourceNotTranslated";
        public const string ShowSettingsAllResources = "QuaroRo.PropertyTranslator.PrimaryFilter.Label.AllResources";
        public const string ShowSettingsSameResources = "QuaroRo.PropertyTranslator.PrimaryFilter.Label.SameResources";

        public const string SectionLabelDownload = "QuaroRo.PropertyTranslator.Label.ExportSection";
        public const string LabelCurrentPageOnly = "QuaroRo.PropertyTranslator.Label.CurrentPageOnly";
        public const string LabelDelimiter = "QuaroRo.PropertyTranslator.Label.Delimiter";
        /// <summary>
        /// The field name says Default while the key ends in CurrentCulture, so trace this text by
        /// its key string rather than by its field name.
        /// </summary>
        public const string LabelDelimiterOptionDefault = "QuaroRo.PropertyTranslator.Label.Delimiter.CurrentCulture";
        public const string LabelDelimiterComma = "QuaroRo.PropertyTranslator.Label.Delimiter.Comma";
        public const string LabelDelimiterSemicolon = "QuaroRo.PropertyTranslator.Label.Delimiter.Semicolon";
        /// <summary>
        /// ButtonUserNotification's key extends this one with a .SwitchEditor segment, so the two
        /// keys stay distinct despite the shared start.
        /// </summary>
        public const string ButtonDownload = "QuaroRo.PropertyTranslator.Label.Button";

        public const string NotificationsUpdatedResourceSuccessful = "QuaroRo.PropertyTranslator.Notification.Successful";
        public const string NotificationsUpdatedResourceFailed = "QuaroRo.PropertyTranslator.Notification.Failed";

        /// <summary>
        /// These four are static readonly rather than const, so their values are read at run time
        /// and cannot be used where C# needs a constant, such as attribute arguments or switch case
        /// labels. Each value is the bare field name with no QuaroRo prefix, unlike the const
        /// CustomerActivity keys at the end of the class.
        /// </summary>
        public static readonly string CustomerActivityUpdateResourceName = "CustomerActivityUpdateResourceName";
        public static readonly string CustomerActivityUpdateResourceMessageHasBeenChanged = "CustomerActivityUpdateResourceMessageHasBeenChanged";
        public static readonly string CustomerActivityUpdateResourceMessageInserted = "CustomerActivityUpdateResourceMessageInserted";
        public static readonly string CustomerActivityUpdateResourceMessageDeleted = "CustomerActivityUpdateResourceMessageDeleted";

        /// <summary>
        /// Error keys sit under an ErrorMessage segment, and the source and destination keys
        /// shorten to SourceNotFound and DestinationNotFound.
        /// </summary>
        public const string ErrorSameLanguages = "QuaroRo.PropertyTranslator.ErrorMessage.SameLanguages";
        public const string ErrorNotSupportedFilter = "QuaroRo.PropertyTranslator.ErrorMessage.NotSupportedFilter";
        public const string ErrorSourceLanguageNotFound = "QuaroRo.PropertyTranslator.ErrorMessage.SourceNotFound";
        public const string ErrorDestinationLanguageNotFound = "QuaroRo.PropertyTranslator.ErrorMessage.DestinationNotFound";
        public const string ErrorInvalidQuery = "QuaroRo.PropertyTranslator.ErrorMessage.InvalidQuery";

        /// <summary>
        /// The link-text and lost-changes keys share this UserNotification segment, while the
        /// matching button key sits under Label.
        /// </summary>
        public const string UserNotification = "QuaroRo.PropertyTranslator.UserNotification.SwitchEditor";
        public const string UserNotificationLinkText = "QuaroRo.PropertyTranslator.UserNotification.LinkText";
        public const string ButtonUserNotification = "QuaroRo.PropertyTranslator.Label.Button.SwitchEditor";
        public const string UserNotificationLostChanges = "QuaroRo.PropertyTranslator.UserNotification.LostChanges";

        public const string LabelEntityId = "QuaroRo.PropertyTranslator.Label.EntityId";
        public const string LabelObjectName = "QuaroRo.PropertyTranslator.Label.ObjectName";
        public const string LabelPropertyName = "QuaroRo.PropertyTranslator.Label.PropertyName";
        /// <summary>
        /// This key sits under the QuaroRo.Core prefix, unlike every other key in this class, so
        /// its text comes from outside this plugin's own resource set.
        /// </summary>
        public const string LabelEditor = "QuaroRo.Core.Label.Editor";

        /// <summary>
        /// Keys of the configuration texts and the activity texts that the plugin installs.
        /// </summary>
        public const string ConfigurationModelAddPropertyTranslation = "QuaroRo.PropertyTranslator.ConfigurationModel.AddPropertyTranslation";
        /// <summary>
        /// Each ConfigurationModel key ends with the field name minus its ConfigurationModel
        /// prefix, so the key can be rebuilt from the field name.
        /// </summary>
        public const string ConfigurationModelCancelPropertyEdit = "QuaroRo.PropertyTranslator.ConfigurationModel.CancelPropertyEdit";
        public const string ConfigurationModelCurrentPropertyTranslations = "QuaroRo.PropertyTranslator.ConfigurationModel.CurrentPropertyTranslations";
        public const string ConfigurationModelCurrentPropertyTranslationsAddHere = "QuaroRo.PropertyTranslator.ConfigurationModel.CurrentPropertyTranslationsAddHere";
        public const string ConfigurationModelEdit = "QuaroRo.PropertyTranslator.ConfigurationModel.Edit";
        public const string ConfigurationModelEditFind = "QuaroRo.PropertyTranslator.ConfigurationModel.EditFind";
        public const string ConfigurationModelEditHistory = "QuaroRo.PropertyTranslator.ConfigurationModel.EditHistory";
        public const string ConfigurationModelEditProperty = "QuaroRo.PropertyTranslator.ConfigurationModel.EditProperty";
        public const string ConfigurationModelEditPropertyTitle = "QuaroRo.PropertyTranslator.ConfigurationModel.EditPropertyTitle";
        public const string ConfigurationModelEditPropertyWithoutHistoryTitle = "QuaroRo.PropertyTranslator.ConfigurationModel.EditPropertyWithoutHistoryTitle";
        public const string ConfigurationModelEditViaCustomerActivity = "QuaroRo.PropertyTranslator.ConfigurationModel.EditViaCustomerActivity";
        public const string ConfigurationModelEditWithoutHistory = "QuaroRo.PropertyTranslator.ConfigurationModel.EditWithoutHistory";
        public const string ConfigurationModelPrioricityTitle = "QuaroRo.PropertyTranslator.ConfigurationModel.PrioricityTitle";
        public const string ConfigurationModelPropertyForEraseHistoryTranslations = "QuaroRo.PropertyTranslator.ConfigurationModel.PropertyForEraseHistoryTranslations";
        public const string ConfigurationModelPropertyId = "QuaroRo.PropertyTranslator.ConfigurationModel.PropertyId";
        public const string ConfigurationModelPropertyName = "QuaroRo.PropertyTranslator.ConfigurationModel.PropertyName";
        public const string ConfigurationModelshowIdPropertyL1n = "QuaroRo.PropertyTranslator.ConfigurationModel.showIdPropertyL1n";
        public const string ConfigurationModelTranslationIsPublished = "QuaroRo.PropertyTranslator.ConfigurationModel.TranslationIsPublished";
        public const string ConfigurationModelTranslatorIssueMessage = "QuaroRo.PropertyTranslator.ConfigurationModel.TranslatorIssueMessage";
        public const string PropertyTranslatorPluginDescription = "QuaroRo.PropertyTranslator.Label.PluginDescription";
        /// <summary>
        /// Unlike the static readonly activity names above, these two are const and carry the full
        /// plugin prefix with a CustomerActivity segment.
        /// </summary>
        public const string CustomerActivityUpdatedLocaleResourceMessage = "QuaroRo.PropertyTranslator.CustomerActivity.UpdatedLocaleResource";
        public const string CustomerActivityResourcesModified = "QuaroRo.PropertyTranslator.CustomerActivity.ResourcesModified";
    }
}
