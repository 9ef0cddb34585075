/*
 * Returns a plugin's LocaleStringResource entries as an IEnumerable sequence.
 */
using QuaroRo.Plugins.Core.Models;

using System.Collections.Generic;

namespace QuaroRo.Plugins.Core.Interfaces.Plugin
{
    public interface IPluginResources
    {
        IEnumerable<LocaleStringResource> GetResources();
    }
}
