/*
 * Runs a plugin's install and uninstall as fixed sequences of steps, where each step asks an
 * overridable hook for its work and skips itself when the hook returns null. Install applies
 * database changes first and inserts data last, while uninstall validates first and reverses the
 * database changes last. Subclasses must supply the permission provider and the settings handling,
 * and every other hook returns null by default. Each hook is called again during uninstall, so
 * removal acts on whatever the hook returns at that time.
 */
using QuaroRo.Nop.Core.Interfaces;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using IPermissionProvider = Nop.Services.Security.IPermissionProvider;

namespace QuaroRo.Nop.Core.Infrastructure
{
    public abstract class QuaroRoSetupService : ISetupService
    {
        private readonly IPermissionService _permissionService;
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly IPlugin _plugin;

        protected QuaroRoSetupService(IPlugin plugin, ICustomerActivityService customerActivityService, ILocalizationService localizationService, IPermissionService permissionService)
        {
            _plugin = plugin;
            _customerActivityService = customerActivityService;
            _localizationService = localizationService;
            _permissionService = permissionService;
        }

        protected ICustomerActivityService CustomerActivityService => _customerActivityService;
        protected ILocalizationService LocalizationService => _localizationService;
        protected IPlugin Plugin => _plugin;
        /// <summary>
        /// Defaults to true, so Install asks the plugin to install the core first unless a subclass
        /// overrides this to return false.
        /// </summary>
        protected internal virtual bool RequiredCorePluginInstalled => true;

        public abstract IPermissionProvider GetPermissionProvider();
        protected abstract void InstallSettings();
        protected abstract void UninstallSettings();

        /// <summary>
        /// The steps run strictly in this order with no error handling, so an exception in any step
        /// stops every later step and leaves the earlier ones applied.
        /// </summary>
        public void Install()
        {
            if (RequiredCorePluginInstalled)
            {
                Plugin.InstallCoreIfNot();
            }

            InstallDatabaseChanges();
            InstallSettings();
            InstallActivityTypes();
            InstallResources();
            InstallPermissions();
            InstallData();
        }

        /// <summary>
        /// Data is removed before the database changes are undone, and settings and resources go
        /// before both.
        /// </summary>
        public void Uninstall()
        {
            UninstallValidation();
            UninstallPermissions();
            UninstallActivityTypes();
            UninstallResources();
            UninstallSettings();
            UninstallData();
            UninstallDatabaseChanges();
        }

        /// <summary>
        /// Empty by default, and because it runs before any removal, an override that throws aborts
        /// the uninstall with nothing yet undone.
        /// </summary>
        protected virtual void UninstallValidation()
        {
        }

        /// <summary>
        /// A null provider means the plugin declares no permissions, and the step returns without
        /// touching the permission service.
        /// </summary>
        private void InstallPermissions()
        {
            var permissionProvider = GetPermissionProvider();
            if (permissionProvider == null)
            {
                return;
            }
            _permissionService.InstallPermissions(permissionProvider);
        }

        private void UninstallPermissions()
        {
            var permissionProvider = GetPermissionProvider();
            if (permissionProvider == null)
            {
                return;
            }
            _permissionService.UninstallPermissions(permissionProvider);
        }

        private void InstallActivityTypes()
        {
            var activityTypes = GetActivityTypes();
            if (activityTypes == null)
            {
                return;
            }
            _customerActivityService.InsertActivityTypes(activityTypes);
        }

        private void UninstallActivityTypes()
        {
            var activityTypes = GetActivityTypes();
            if (activityTypes == null)
            {
                return;
            }
            _customerActivityService.RemoveActivityTypes(activityTypes);
        }

        /// <summary>
        /// Null by default, which turns both activity-type steps into no-ops, and an override
        /// should return the same set each time because uninstall removes what this returns then.
        /// </summary>
        public virtual ICustomerActivityTypes GetActivityTypes()
        {
            return null;
        }

        private void InstallResources()
        {
            var resources = GetPluginResources();
            if (resources == null)
            {
                return;
            }
            // Null entries and entries with blank or whitespace names are skipped rather than
            // passed to InstallResource.
            foreach (var resource in resources.GetResources())
            {
                if (resource == null)
                    continue;
                if (string.IsNullOrWhiteSpace(resource.ResourceName))
                    continue;
                _localizationService.InstallResource(resource);
            }
        }

        private void UninstallResources()
        {
            var resources = GetPluginResources();
            if (resources == null)
            {
                return;
            }
            // Resources are removed by ResourceName alone, and only null entries are skipped here.
            foreach (var resource in resources.GetResources())
            {
                if (resource == null)
                    continue;
                _localizationService.UninstallResource(resource.ResourceName);
            }
        }

        /// <summary>
        /// Null by default, which disables both resource steps.
        /// </summary>
        public virtual IPluginResources GetPluginResources()
        {
            return null;
        }

        private void InstallDatabaseChanges()
        {
            var databaseInstaller = GetDatabaseInstaller();
            if (databaseInstaller == null)
            {
                return;
            }
            databaseInstaller.Install();
        }

        private void UninstallDatabaseChanges()
        {
            var databaseInstaller = GetDatabaseInstaller();
            if (databaseInstaller == null)
            {
                return;
            }
            databaseInstaller.Uninstall();
        }

        private void InstallData()
        {
            var setupData = GetDataSetup();
            if (setupData == null)
            {
                return;
            }
            setupData.Insert();
        }

        private void UninstallData()
        {
            var setupData = GetDataSetup();
            if (setupData == null)
            {
                return;
            }
            setupData.Remove();
        }

        /// <summary>
        /// Null by default, meaning no schema changes on install or uninstall, and otherwise
        /// Install runs first in Install and Uninstall runs last in Uninstall.
        /// </summary>
        public virtual IDatabaseInstaller GetDatabaseInstaller()
        {
            return null;
        }

        /// <summary>
        /// Null by default, and otherwise Insert is the final install step while Remove runs just
        /// before the database changes are undone.
        /// </summary>
        public virtual ISetupData GetDataSetup()
        {
            return null;
        }
    }
}
