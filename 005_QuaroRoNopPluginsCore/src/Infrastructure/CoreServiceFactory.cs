/*
 * Builds the core plugin's services from platform services supplied by the container. The
 * constructor passes every platform dependency, along with the plugin descriptor instance, to the
 * shared base factory, keeping only the plugin finder and the setting service for itself. Each
 * Create method returns a new object. The setup service is assembled from other factory methods,
 * so it gets the resource, activity, localization, permission and plugin objects that this factory
 * produces.
 */
using QuaroRo.Nop.Core.Factories;
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Core.Interfaces;
using QuaroRo.Nop.Plugins.Core.Infrastructure.Interfaces;
using QuaroRo.Nop.Plugins.Core.Installation;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Data;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Stores;
using Nop.Core.Infrastructure;
using Nop.Services.Configuration;
using Nop.Services.Directory;
using Nop.Services.Events;
using Nop.Services.Localization;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Plugins;
using Nop.Services.Security;
using Nop.Services.Stores;
using ILocalizationService = Nop.Services.Localization.ILocalizationService;
using ILanguageService = Nop.Services.Localization.ILanguageService;
using IStoreService = Nop.Services.Stores.IStoreService;

namespace QuaroRo.Nop.Plugins.Core.Infrastructure
{
    /// <summary>
    /// Serves as both the shared base factory and the plugin-specific interface that other parts of
    /// the plugin receive from the container.
    /// </summary>
    public class CoreServiceFactory : ServiceFactory, ICorePluginServiceFactory
    {
        private readonly IPluginService _pluginFinder;
        private readonly ISettingService _settingService;

        public CoreServiceFactory(global::Nop.Services.Logging.ICustomerActivityService nopCustomerActivityService,
            ILanguageService nopLanguageService,
            ILocalizationService nopLocalizationService,
            IStaticCacheManager nopCacheManager,
            global::Nop.Services.Logging.ILogger nopLogger,
            IRepository<LocalizedProperty> localizedPropertyRepository,
            IWorkContext workContext,
            IPictureService nopPictureService,
            IPluginService nopPluginFinder,
            IStoreService nopStoreService,
            IStoreContext nopStoreContext,
            IRepository<StoreMapping> storeMappingRepository,
            ISettingService nopSettingService,
            global::Nop.Services.Security.IPermissionService nopPermissionService,
            ICountryService countryService,
            IStateProvinceService stateProvinceService,
            CatalogSettings catalogSettings,
            IEventPublisher eventPublisher,
            LocalizationSettings localizationSettings)
            : base(nopCustomerActivityService, nopLanguageService, nopLocalizationService, nopCacheManager, nopLogger, localizedPropertyRepository, workContext, nopPictureService, nopPluginFinder, nopStoreContext, nopSettingService, nopStoreService, storeMappingRepository, localizationSettings,
                  nopPermissionService, countryService, stateProvinceService, catalogSettings,
                  eventPublisher, Helpers.QuaroRoPluginDescriptor.Instance)
        {
            // Kept here because the setup service takes the plugin finder and setting service
            // directly rather than through a factory method.
            _pluginFinder = nopPluginFinder;
            _settingService = nopSettingService;
        }

        /// <summary>
        /// The base factory reads this code; this plugin's code is "cp".
        /// </summary>
        protected override string TwoLetterPluginCode => "cp";

        /// <summary>
        /// A new setup service, with fresh dependencies from the other factory methods, is built on
        /// every call, so nothing is shared between calls.
        /// </summary>
        public override ISetupService CreateSetupService()
        {
            return new CoreQuaroRoSetupService(_pluginFinder, _settingService,
                CreateResourceService(),
                CreateCustomerActivityService(),
                CreateLocalizationService(),
                CreatePermissionService(), CreatePluginPermissions(), CreatePlugin());
        }

        /// <summary>
        /// Links the factory to the pages class, so callers get the admin configuration route.
        /// </summary>
        public override IPluginPagesService CreatePluginPages()
        {
            return new CorePluginPages();
        }

        /// <summary>
        /// The setup service receives this object as its permission provider, so the access
        /// permission it defines is what gets installed.
        /// </summary>
        public override QuaroRoPluginPermissions CreatePluginPermissions()
        {
            return new CorePluginPermissions();
        }
    }
}
