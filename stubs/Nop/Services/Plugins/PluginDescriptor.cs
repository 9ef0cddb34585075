// Stand-in for the host (Nop.*): what the host knows of a plugin (its plugin.json manifest, assembly, type, installed state, load error).
using System;
using System.Reflection;

namespace Nop.Services.Plugins
{
    /// <summary>
    /// Represents a plugin descriptor
    /// </summary>
    public partial class PluginDescriptor
    {
        /// <summary>
        /// Gets or sets the plugin group
        /// </summary>
        public virtual string Group { get; set; }

        /// <summary>
        /// Gets or sets the plugin friendly name
        /// </summary>
        public virtual string FriendlyName { get; set; }

        /// <summary>
        /// Gets or sets the plugin system name
        /// </summary>
        public virtual string SystemName { get; set; }

        /// <summary>
        /// Gets or sets the version
        /// </summary>
        public virtual string Version { get; set; }

        /// <summary>
        /// Gets or sets the author
        /// </summary>
        public virtual string Author { get; set; }

        /// <summary>
        /// Gets or sets the plugin assembly file name (the "FileName" of the manifest)
        /// </summary>
        public virtual string PluginFileName { get; set; }

        /// <summary>
        /// Gets or sets the full path of the plugin's plugin.json manifest
        /// </summary>
        public virtual string ManifestFile { get; set; }

        /// <summary>
        /// Gets or sets the loaded plugin assembly
        /// </summary>
        public virtual Assembly ReferencedAssembly { get; set; }

        /// <summary>
        /// Gets or sets the type of the plugin class
        /// </summary>
        public virtual Type PluginType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the plugin is installed
        /// </summary>
        public virtual bool Installed { get; set; }

        /// <summary>
        /// Gets or sets the error the host met loading the plugin (its assembly, start-up, registrar or instance); null when none
        /// </summary>
        public virtual string Error { get; set; }

        /// <summary>
        /// Gets the path of the plugin information file (the manifest), whose folder is the plugin's folder
        /// </summary>
        public virtual string GetPluginInfo()
        {
            return ManifestFile;
        }
    }
}
