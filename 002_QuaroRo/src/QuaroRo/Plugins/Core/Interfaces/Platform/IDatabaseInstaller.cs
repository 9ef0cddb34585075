/*
 * Paired Install and Uninstall calls, returned by ISetupService.GetDatabaseInstaller.
 */
namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
    public interface IDatabaseInstaller
    {
        void Install();

        void Uninstall();
    }
}
