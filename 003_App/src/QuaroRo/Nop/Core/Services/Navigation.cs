/*
 * Returns the plugin page service and permission set given to the constructor through read-only
 * properties; neither can be replaced afterwards.
 */
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Core.Interfaces;
using QuaroRo.Plugins.Core.Interfaces.Platform;

namespace QuaroRo.Nop.Core.Services
{
    /// <summary>
    /// The plugin's own pages and the permissions that guard them.
    /// </summary>
    public class Navigation
    {
        private readonly IPluginPagesService _pluginPages;
        private readonly QuaroRoPluginPermissions _pluginPermissions;

        public Navigation(IPluginPagesService pluginPages, QuaroRoPluginPermissions pluginPermissions, ILogger logger, ILoggerCodes loggerCodes)
        {
            _pluginPages = pluginPages;
            _pluginPermissions = pluginPermissions;
        }

        /// <summary>
        /// Returns the exact instance passed in, so a null argument comes back as null.
        /// </summary>
        public IPluginPagesService PluginPages => _pluginPages;

        public QuaroRoPluginPermissions PluginPermissions => _pluginPermissions;
    }
}
