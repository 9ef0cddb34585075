/*
 * Handles install, uninstall and permission setup for the core plugin, on top of the shared setup
 * base class. The base receives the plugin, activity, localization and permission services, while
 * this class keeps the settings, plugin lookup, resource and permission provider services it needs
 * itself. Installing saves a fresh default settings object and uninstalling deletes it. Before
 * uninstalling, the validation step refuses to continue while any other installed plugin by the
 * same author is present.
 */
using System;
using System.Linq;
using QuaroRo.Nop.Core.Domains;
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using Nop.Core.Domain.Orders;
using Nop.Core.Domain.Security;
using Nop.Services.Configuration;
using Nop.Services.Plugins;
using Nop.Services.Security;

namespace QuaroRo.Nop.Plugins.Core
{
    public class CoreQuaroRoSetupService : QuaroRoSetupService
    {
        private readonly IResourceService _resourceService;
        private readonly IPermissionProvider _permissionProvider;
        private readonly ISettingService _settingService;
        private readonly IPluginService _pluginFinder;

        private const string PLUGIN_NAME = "QuaroRo.Nop.Plugins.Core";
        private const string AUTHOR = "QuaroRo Team";

        public CoreQuaroRoSetupService(IPluginService pluginFinder
             ,  ISettingService settingService
             , IResourceService resourceService
            , QuaroRo.Plugins.Core.Interfaces.Platform.ICustomerActivityService customerActivityService
            , QuaroRo.Plugins.Core.Interfaces.Platform.ILocalizationService localizationService
            , QuaroRo.Nop.Core.Interfaces.IPermissionService permissionService
            , IPermissionProvider permissionProvider, QuaroRo.Plugins.Core.Interfaces.Platform.IPlugin plugin)
            : base(plugin, customerActivityService,localizationService, permissionService)
        {
            _settingService = settingService;
            _pluginFinder = pluginFinder;
            _resourceService = resourceService;
            _permissionProvider = permissionProvider;
        }

        /// <summary>
        /// Specifies whether or not the Nop Core plugin is installed..
        /// </summary>
        protected override bool RequiredCorePluginInstalled => false;

        /// <summary>
        /// Resources for dialogs
        /// </summary>
        /// <returns></returns>
        public override IPluginResources GetPluginResources()
        {
            return new QuaroRo.Plugins.Core.CoreResources(_resourceService);
        }

        /// <summary>
        /// Saving a new instance stores the defaults of every setting property in one call.
        /// </summary>
        protected override void InstallSettings()
        {
            _settingService.SaveSetting(new CoreSettings());

        }

        /// <summary>
        /// Removes every stored setting of this type.
        /// </summary>
        protected override void UninstallSettings()
        {
            _settingService.DeleteSetting<CoreSettings>();
        }

        /// <summary>
        /// Blocks uninstall by throwing when another installed plugin has the same author as the
        /// core plugin. For example, if the core plugin and one other plugin by the same author are
        /// both installed, the loop finds that other plugin and the exception is thrown; if only
        /// the core plugin is installed, the method returns normally.
        /// </summary>
        protected override void UninstallValidation()
        {
            // The system name comes from the plugin's resources, and LoadPluginsMode.All lets the
            // descriptor be found whether or not it is currently installed.
            var baseCorePlugin = _pluginFinder.GetPluginDescriptorBySystemName<global::Nop.Services.Plugins.IPlugin>(Resources.GetString(nameof(Resource.SystemPluginName)), LoadPluginsMode.All);

            // Only installed plugins count, as the message below asks for them to be uninstalled first.
            var plugins = _pluginFinder.GetPluginDescriptors<global::Nop.Services.Plugins.IPlugin>(LoadPluginsMode.InstalledOnly).ToList();

            var depends = false;
            // The system-name check skips the core plugin itself, so the loop only finds other
            // plugins; both comparisons are ordinal and case-sensitive.
            foreach (var pluginDescriptor in plugins)
                if (!string.Equals(pluginDescriptor.SystemName, baseCorePlugin.SystemName))
                    if (string.Equals(pluginDescriptor.Author, baseCorePlugin.Author))
                    {
                        depends = true;
                        break;
                    }

            // The message names the dependent product and asks the admin to uninstall it before
            // the core.
            if (depends)
                throw new InvalidOperationException($"There are plugins that depend on {Resources.GetString(Resource.SystemCoreName)} so make sure it is uninstalled before uninstalling the Core");
        }

        public override IPermissionProvider GetPermissionProvider()
        {
            return _permissionProvider;
        }
    }

}
