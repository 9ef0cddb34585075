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
        private readonly ILogger _logger;
        private readonly ILoggerCodes _loggerCodes;

        public Navigation(IPluginPagesService pluginPages, QuaroRoPluginPermissions pluginPermissions, ILogger logger, ILoggerCodes loggerCodes)
        {
            _pluginPages = pluginPages;
            _pluginPermissions = pluginPermissions;
            _logger = logger;
            _loggerCodes = loggerCodes;
        }

        public IPluginPagesService PluginPages => _pluginPages;

        public QuaroRoPluginPermissions PluginPermissions => _pluginPermissions;
    }
}
