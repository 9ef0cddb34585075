using QuaroRo.Plugins.Core.Interfaces.Platform;

namespace QuaroRo.Nop.Core.Services
{
    /// <summary>
    /// Installs and removes a plugin's content (database changes, settings, activity types,
    /// resources, permissions and data) through the setup service of its factory.
    /// </summary>
    public class ContentManagement
    {
        private readonly IServiceFactory _serviceFactory;

        public ContentManagement(IServiceFactory serviceFactory)
        {
            _serviceFactory = serviceFactory;
        }

        public void InstallFile()
        {
            _serviceFactory.CreateSetupService().Install();
        }

        public void UninstallFile()
        {
            _serviceFactory.CreateSetupService().Uninstall();
        }
    }
}
