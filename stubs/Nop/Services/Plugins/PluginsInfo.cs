// Stand-in for the host (Nop.*): the plugins the host found at start and the installed ones (kept in a plain JSON file under App_Data).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Nop.Services.Plugins
{
    /// <summary>
    /// Represents an information about plugins
    /// </summary>
    public partial class PluginsInfo
    {
        private readonly string _filePath;

        /// <param name="filePath">Path of the file that keeps the system names of the installed plugins</param>
        public PluginsInfo(string filePath)
        {
            _filePath = filePath;
            PluginDescriptors = new List<PluginDescriptor>();
            InstalledPluginNames = new List<string>();
        }

        /// <summary>
        /// Gets the descriptors of the plugins found at start
        /// </summary>
        public IList<PluginDescriptor> PluginDescriptors { get; }

        /// <summary>
        /// Gets the system names of the installed plugins
        /// </summary>
        public IList<string> InstalledPluginNames { get; private set; }

        /// <summary>
        /// Reads the installed plugin names from the file
        /// </summary>
        public virtual void LoadInstalledPluginNames()
        {
            InstalledPluginNames = File.Exists(_filePath)
                ? JsonConvert.DeserializeObject<List<string>>(File.ReadAllText(_filePath)) ?? new List<string>()
                : new List<string>();

            foreach (var descriptor in PluginDescriptors)
                descriptor.Installed = InstalledPluginNames.Contains(descriptor.SystemName);
        }

        /// <summary>
        /// Marks a plugin as installed or not and writes the installed plugin names to the file
        /// </summary>
        public virtual void SetInstalled(PluginDescriptor descriptor, bool installed)
        {
            descriptor.Installed = installed;
            InstalledPluginNames = PluginDescriptors.Where(d => d.Installed).Select(d => d.SystemName)
                .Concat(InstalledPluginNames.Where(name => PluginDescriptors.All(d => d.SystemName != name))).Distinct().ToList();

            System.IO.Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
            File.WriteAllText(_filePath, JsonConvert.SerializeObject(InstalledPluginNames, Formatting.Indented));
        }
    }
}
