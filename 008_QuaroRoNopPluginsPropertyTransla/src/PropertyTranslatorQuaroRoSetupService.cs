using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Plugins.PropertyTranslator.Infrastructure;
using QuaroRo.Nop.Plugins.PropertyTranslator.Installation;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using QuaroRo.Plugins.PropertyTranslator.Installation;
using Nop.Services.Configuration;
using Nop.Services.Security;

namespace QuaroRo.Nop.Plugins.PropertyTranslator
{
    /// <summary>
    /// Represents an methods for quaroro plugin install and uninstall
    /// </summary>
    public class PropertyTranslatorQuaroRoSetupService : QuaroRoSetupService
    {
        private readonly ISettingService _settingService;
        private readonly IResourceService _resourceService;
        private readonly IPermissionProvider _permissionProvider;

        /// <summary>
        /// Every dependency except the settings service, resource service and permission provider
        /// is passed to the base class, which uses them for the shared install and uninstall steps.
        /// </summary>
        public PropertyTranslatorQuaroRoSetupService(
            ISettingService settingService,
            IResourceService resourceService,
            IPlugin plugin,
            ICustomerActivityService customerActivityService,
            ILocalizationService localizationService,
            QuaroRo.Nop.Core.Interfaces.IPermissionService permissionService,
            IPermissionProvider permissionProvider)
            : base(plugin, customerActivityService, localizationService, permissionService)
        {
            this._settingService = settingService;
            this._resourceService = resourceService;
            this._permissionProvider = permissionProvider;
        }

        /// <summary>
        /// Installs an settings
        /// </summary>
        protected override void InstallSettings()
        {
            // These are the values a fresh install starts with: a text holding an HTML tag is
            // rich text, and the editor offers the switch button.
            var settings = new QuaroRo.Nop.Plugins.PropertyTranslator.Infrastructure.PropertyTranslatorSettings()
            {
                IsRichTextRegex = "<[^>]+>",
                ShowSwitchButton = true
            };

            // SaveSetting stores each property of the settings class as its own setting entry, so
            // a renamed property is saved under a new key.
            _settingService.SaveSetting(settings);
        }

        /// <summary>
        /// Uninstalls an settings
        /// </summary>
        protected override void UninstallSettings()
        {
            // Removes the settings of the same class saved on install, so both methods must name
            // the same settings type.
            _settingService.DeleteSetting<QuaroRo.Nop.Plugins.PropertyTranslator.Infrastructure.PropertyTranslatorSettings>();
        }

        /// <summary>
        /// Gets an activity types
        /// </summary>
        public override ICustomerActivityTypes GetActivityTypes()
        {
            // A new instance is returned on every call; the base class decides when it is read.
            return new PropertyTranslatorCustomerActivityTypes();
        }

        /// <summary>
        /// Gets an quaroro plugin resources
        /// </summary>
        public override IPluginResources GetPluginResources()
        {
            // The resources are built over the injected resource service on every call.
            return new PropertyTranslatorNopResources(_resourceService);
        }

        /// <summary>
        /// Gets an permission provider instance, if plugin does't  have an permission providers return null
        /// </summary>
        public override IPermissionProvider GetPermissionProvider()
        {
            // Returns the injected provider, so with this registration the result is non-null.
            return this._permissionProvider;
        }
    }
}
