/*
 * Checks the core install and licence status, installs core when it is missing, and reports the
 * current domain.
 */
namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
    public interface IPlugin
    {
        bool IsCorePluginInstalled();

        void InstallCoreIfNot();

        string GetCurrentDomain();

        bool IsLicenseActive();
    }
}
