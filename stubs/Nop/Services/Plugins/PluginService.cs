// Stand-in for the host (Nop.*): IPluginService over the plugins the host found at start.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Nop.Core.Domain.Customers;

namespace Nop.Services.Plugins
{
    /// <summary>
    /// Represents the plugin service implementation
    /// </summary>
    public partial class PluginService : IPluginService
    {
        private readonly PluginsInfo _pluginsInfo;
        private readonly IServiceProvider _serviceProvider;

        public PluginService(PluginsInfo pluginsInfo, IServiceProvider serviceProvider)
        {
            _pluginsInfo = pluginsInfo;
            _serviceProvider = serviceProvider;
        }

        protected virtual bool FilterByLoadMode(PluginDescriptor pluginDescriptor, LoadPluginsMode loadMode)
        {
            switch (loadMode)
            {
                case LoadPluginsMode.InstalledOnly:
                    return pluginDescriptor.Installed;
                case LoadPluginsMode.NotInstalledOnly:
                    return !pluginDescriptor.Installed;
                // Load modes other than the two above count as all in this stub; nopCommerce
                // throws NotSupportedException for a mode it does not know.
                default:
                    return true;
            }
        }

        public virtual IEnumerable<PluginDescriptor> GetPluginDescriptors<TPlugin>(LoadPluginsMode loadMode = LoadPluginsMode.InstalledOnly,
            Customer customer = null, int storeId = 0, string group = null) where TPlugin : class, IPlugin
        {
            // This stub ignores the customer and storeId arguments, so descriptors limited to some
            // customer roles or stores are returned too; nopCommerce filters by both.
            return _pluginsInfo.PluginDescriptors
                .Where(descriptor => descriptor.PluginType != null && typeof(TPlugin).IsAssignableFrom(descriptor.PluginType))
                .Where(descriptor => FilterByLoadMode(descriptor, loadMode))
                .Where(descriptor => string.IsNullOrEmpty(group) || string.Equals(group, descriptor.Group, StringComparison.InvariantCultureIgnoreCase))
                .ToList();
        }

        public virtual PluginDescriptor GetPluginDescriptorBySystemName<TPlugin>(string systemName,
            LoadPluginsMode loadMode = LoadPluginsMode.InstalledOnly,
            Customer customer = null, int storeId = 0, string group = null) where TPlugin : class, IPlugin
        {
            return GetPluginDescriptors<TPlugin>(loadMode, customer, storeId, group)
                .FirstOrDefault(descriptor => descriptor.SystemName.Equals(systemName, StringComparison.InvariantCultureIgnoreCase));
        }

        public virtual TPlugin GetPluginInstance<TPlugin>(PluginDescriptor pluginDescriptor) where TPlugin : class, IPlugin
        {
            var instance = _serviceProvider.GetService(pluginDescriptor.PluginType)
                ?? ActivatorUtilities.CreateInstance(_serviceProvider, pluginDescriptor.PluginType);

            var plugin = instance as TPlugin;
            if (plugin != null)
                plugin.PluginDescriptor = pluginDescriptor;

            return plugin;
        }

        public virtual void InstallPlugin(string systemName)
        {
            var descriptor = GetPluginDescriptorBySystemName<IPlugin>(systemName, LoadPluginsMode.NotInstalledOnly)
                ?? throw new ArgumentException($"Plugin {systemName} is not found or already installed", nameof(systemName));

            GetPluginInstance<IPlugin>(descriptor).Install();
            _pluginsInfo.SetInstalled(descriptor, true);
        }

        public virtual void UninstallPlugin(string systemName)
        {
            var descriptor = GetPluginDescriptorBySystemName<IPlugin>(systemName)
                ?? throw new ArgumentException($"Plugin {systemName} is not found or not installed", nameof(systemName));

            GetPluginInstance<IPlugin>(descriptor).Uninstall();
            _pluginsInfo.SetInstalled(descriptor, false);
        }
    }
}
