// Stand-in for the host (Nop.*): finds plugins and their descriptors, creates, installs and uninstalls them.
using System.Collections.Generic;
using Nop.Core.Domain.Customers;

namespace Nop.Services.Plugins
{
    /// <summary>
    /// Represents a plugin service
    /// </summary>
    public partial interface IPluginService
    {
        /// <summary>
        /// Get plugin descriptors
        /// </summary>
        /// <typeparam name="TPlugin">The type of plugins to get</typeparam>
        /// <param name="loadMode">Filter by load plugins mode</param>
        /// <param name="customer">Filter by customer (plugins are not limited to customers here)</param>
        /// <param name="storeId">Filter by store (plugins are not limited to stores here)</param>
        /// <param name="group">Filter by plugin group; null to load all</param>
        IEnumerable<PluginDescriptor> GetPluginDescriptors<TPlugin>(LoadPluginsMode loadMode = LoadPluginsMode.InstalledOnly,
            Customer customer = null, int storeId = 0, string group = null) where TPlugin : class, IPlugin;

        /// <summary>
        /// Get a plugin descriptor by the system name
        /// </summary>
        PluginDescriptor GetPluginDescriptorBySystemName<TPlugin>(string systemName,
            LoadPluginsMode loadMode = LoadPluginsMode.InstalledOnly,
            Customer customer = null, int storeId = 0, string group = null) where TPlugin : class, IPlugin;

        /// <summary>
        /// Gets the plugin instance of a descriptor: resolved from the container, or created with the container's services
        /// </summary>
        TPlugin GetPluginInstance<TPlugin>(PluginDescriptor pluginDescriptor) where TPlugin : class, IPlugin;

        /// <summary>
        /// Installs the plugin (its Install method) and records it as installed
        /// </summary>
        void InstallPlugin(string systemName);

        /// <summary>
        /// Uninstalls the plugin (its Uninstall method) and records it as not installed
        /// </summary>
        void UninstallPlugin(string systemName);
    }
}
