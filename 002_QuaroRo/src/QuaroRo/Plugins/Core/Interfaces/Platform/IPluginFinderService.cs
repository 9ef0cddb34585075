/*
 * Returns plugin system names, filtered by a PluginSource value: QuaroRo or All.
 */
using  QuaroRo.Plugins.Core.Models;

using System.Collections.Generic;

namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
    public interface IPluginFinderService
    {
        List<string> GetPluginsSystemNames(PluginSource pluginSource);
    }
}
