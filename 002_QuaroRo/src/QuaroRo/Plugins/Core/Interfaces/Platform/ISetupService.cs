/*
 * Install and Uninstall for a plugin, plus getters that return its activity types, string
 * resources, database installer and data setup objects.
 */
using QuaroRo.Plugins.Core.Interfaces.Plugin;

namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
    public interface ISetupService
    {
        void Install();

        void Uninstall();

        ICustomerActivityTypes GetActivityTypes();

        IPluginResources GetPluginResources();

        IDatabaseInstaller GetDatabaseInstaller();

        ISetupData GetDataSetup();
    }
}
