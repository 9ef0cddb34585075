/*
 * Rates the licence for a domain and plugin descriptor, returning a LicenseType rank instead of a
 * plain bool.
 */
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using QuaroRo.Plugins.Core.Licensing.Models;

namespace QuaroRo.Plugins.Core.Licensing
{
    public interface IDomainLicenseValidator
    {
        LicenseType GetLisenceValid(string domain, IPluginDescriptor pluginDescriptor);
    }
}
