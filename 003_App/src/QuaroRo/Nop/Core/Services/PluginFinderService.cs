/*
 * Lists the system names of the plugin descriptors that nop's plugin service returns, either all
 * of them or only those whose plugin file name ends in ".dll", and logs that list as JSON.
 */
using System.Collections.Generic;
using System.Linq;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using Nop.Services.Plugins;

namespace QuaroRo.Nop.Core.Services
{
    public class PluginFinderService : IPluginFinderService
    {
        private readonly IPluginService _pluginService;
        private readonly ILogger _logger;

        public PluginFinderService(IPluginService pluginService, ILogger logger)
        {
            _pluginService = pluginService;
            _logger = logger;
        }

        public List<string> GetPluginsSystemNames(PluginSource pluginSource)
        {
            // Descriptors are requested with LoadPluginsMode.All for both branches; only the
            // filtering below differs.
            var installedPluginDescriptors = _pluginService.GetPluginDescriptors<global::Nop.Services.Plugins.IPlugin>(LoadPluginsMode.All);

            var systemNames = new List<string>();
            // Any PluginSource other than All takes the ".dll" branch.
            if (pluginSource == PluginSource.All)
            {
                systemNames = installedPluginDescriptors.Select(p => p.SystemName).ToList();
            }
            else
            {
                // The Length check keeps Substring from getting a negative start. The compare is
                // case-sensitive, so "Foo.dll" is kept but "Foo.DLL" is dropped.
                systemNames = installedPluginDescriptors
                    .Where(p => p.PluginFileName.Length >= 4 && p.PluginFileName.Substring(p.PluginFileName.Length - 4, 4) == ".dll")
                    .Select(p => p.SystemName).ToList();
            }

            // Logged at info level on every call, including when the list is empty.
            _logger.Info($"plugin sources {Newtonsoft.Json.JsonConvert.SerializeObject(systemNames)} by {pluginSource}");

            return systemNames;
        }
    }
}
