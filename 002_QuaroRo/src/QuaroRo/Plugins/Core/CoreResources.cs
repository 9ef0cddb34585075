/*
 * Supplies the core plugin's default English texts as key and text pairs, with the keys held as
 * constants in CoreStringResources. BasePluginResources.GetResources creates a fresh list and then
 * calls SetupResources. AddResource only works during that call, because the list does not exist
 * before GetResources runs. BaseService reads several of these keys, such as the common-failure
 * and restricted-data texts, through its localization service.
 */
using QuaroRo.Plugins.Core.Interfaces.Platform;

namespace QuaroRo.Plugins.Core
{
    public class CoreResources : BasePluginResources
    {
        public CoreResources(IResourceService resourceService) : base(resourceService)
        {
        }

        /// <summary>
        /// Called again on every GetResources call, so each call returns a new list with one entry
        /// per line below.
        /// </summary>
        protected override void SetupResources()
        {
            AddResource(CoreStringResources.UninstallDependentPlugin, "Cannot uninstall, some dependent plugins need to be uninstalled first.");
            AddResource(CoreStringResources.InstallCoreMissing, "The core plugin is not installed.");
            AddResource(CoreStringResources.LabelMenuQuaroRoPlugins, "QuaroRo Plugins");
            AddResource(CoreStringResources.LabelHelp, "Help");
            AddResource(CoreStringResources.LabelSetting, "Setting");
            AddResource(CoreStringResources.LabelEditor, "Editor");
            AddResource(CoreStringResources.LabelPropertyTranslator, "Property translator");
            // The stored text is the literal token with braces, added as given.
            AddResource(CoreStringResources.CommonField, "{FIELDNAME}");
            AddResource(CoreStringResources.CommonPrimaryFilter, "Show");
            AddResource(CoreStringResources.CommonOperationSuccess, "The operation completed successfully.");

            // The texts from here down are the failure messages. BaseService returns this first
            // one from OperationFailed and OperationContentFailed, and it returns
            // ExceptionRestrictedData from OperationFailedBecauseNotLicensed.
            AddResource(CoreStringResources.ExceptionCommonOperationFailed, "The operation failed to complete.");
            AddResource(CoreStringResources.ExceptionNotSufficientPermissions, "Operation cannot be completed because you do not have sufficient permissions");
            // The text contains a <br> tag, so it shows literally wherever it is not rendered as
            // HTML.
            AddResource(CoreStringResources.ExceptionRestrictedData, "Restricted data relevant to this operation is unavailable to the current user.<br>If you have sufficient permissions, you may need to verify your association with the appropriate account.");
            AddResource(CoreStringResources.ProductIsNotLicensedVisitUs, "The module is not licensed!<br>Contact us at QuaroRo.example");
        }
    }

    /// <summary>
    /// Each key is a dotted name: the component, then the category, then the item.
    /// </summary>
    public sealed class CoreStringResources
    {
        /// <summary>
        /// These three are const, so their values are compiled into any assembly that uses them.
        /// The static readonly keys below are read at run time instead.
        /// </summary>
        public const string UninstallDependentPlugin = "QuaroRo.Core.ErrorMessage.DependentPlugin";

        public const string InstallCoreMissing = "QuaroRo.Core.ErrorMessage.CorePluginMissing";

        public const string LabelMenuQuaroRoPlugins = "QuaroRo.Core.Label.QuaroRoPlugins";

        public static readonly string ExceptionCommonOperationFailed = "QuaroRo.Core.Exception.CommonOperationFailed";

        public static readonly string LabelHelp = "QuaroRo.Core.Label.Help";

        public static readonly string LabelSetting = "QuaroRo.Core.Label.Setting";

        public static readonly string LabelEditor = "QuaroRo.Core.Label.Editor";

        public static readonly string LabelPropertyTranslator = "QuaroRo.Core.Label.PropertyTranslator";

        public static readonly string CommonField = "QuaroRo.Core.Common.Field";

        public static readonly string CommonPrimaryFilter = "QuaroRo.Core.Common.PrimaryFilter";

        public static readonly string CommonOperationSuccess = "QuaroRo.Core.Common.OperationSuccess";

        public static readonly string ExceptionNotSufficientPermissions = "QuaroRo.Core.Exception.NotSufficientPermissions";

        public static readonly string ProductIsNotLicensedVisitUs = "QuaroRo.Core.Exception.ProductIsNotLicensedVisitUs";

        public static readonly string ExceptionRestrictedData = "QuaroRo.Core.Exception.RestrictedData";
    }
}
