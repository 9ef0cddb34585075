using System;
using QuaroRo.Plugins.Core.Default;
using QuaroRo.Plugins.Core.Exceptions;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using Nop.Core;
using Nop.Core.Domain.Stores;
using Nop.Services.Plugins;
using CoreStringResources = QuaroRo.Plugins.Core.CoreStringResources;
using LicenseService = QuaroRo.Plugins.Core.Services.LicenseService;

namespace QuaroRo.Nop.Core.Services
{
    /// <summary>
    /// The plugin as the host knows it: its store, the core plugin it depends on and its licence,
    /// checked for the domain of the current store.
    /// </summary>
    public class Plugin : QuaroRo.Plugins.Core.BasePlugin
    {
        /// <summary>
        /// SystemName of the core plugin in its manifest.
        /// </summary>
        private const string CorePluginSystemName = "QuaroRo.Nop.Plugins.Core";

        private readonly IPluginDescriptor _pluginDescriptor;
        private readonly IPluginService _pluginService;
        private readonly IStoreContext _storeContext;
        private readonly Navigation _navigation;

        public Plugin(IPluginDescriptor pluginDescriptor, IPluginService pluginService, IStoreContext storeContext, Navigation navigation, ILogger logger, ILoggerCodes loggerCodes)
            : base(new DefaultLicenseValidator(new LicenseService(logger, loggerCodes), new ProductLicenseLoader(new FileService(pluginDescriptor, pluginService, logger)), logger, loggerCodes, new DefaultXmlValidator(logger)), logger)
        {
            _pluginDescriptor = pluginDescriptor;
            _pluginService = pluginService;
            _storeContext = storeContext;
            _navigation = navigation;
        }

        public Navigation Navigation => _navigation;

        /// <summary>
        /// Host name of the current store's URL, e.g. "127.0.0.1" for "http://127.0.0.1:5000/".
        /// </summary>
        public override string GetCurrentDomain()
        {
            return new Uri(_storeContext.CurrentStore.Url).Host;
        }

        public override bool IsCorePluginInstalled()
        {
            return _pluginService.GetPluginDescriptorBySystemName<global::Nop.Services.Plugins.IPlugin>(CorePluginSystemName, LoadPluginsMode.InstalledOnly) != null;
        }

        /// <summary>
        /// Stops the install when the core plugin is not installed.
        /// </summary>
        public override void InstallCoreIfNot()
        {
            if (!IsCorePluginInstalled())
            {
                throw new PluginInstallException(CoreStringResources.InstallCoreMissing);
            }
        }

        /// <summary>
        /// True when the plugin is installed for the store.
        /// </summary>
        public bool IsPluginAvailable(Store store)
        {
            return _pluginService.GetPluginDescriptorBySystemName<global::Nop.Services.Plugins.IPlugin>(_pluginDescriptor.SystemName, LoadPluginsMode.InstalledOnly, storeId: store.Id) != null;
        }

        protected override IPluginDescriptor GetPluginDescriptor()
        {
            return _pluginDescriptor;
        }
    }
}
