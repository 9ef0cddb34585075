using QuaroRo.Nop.Core;
using QuaroRo.Nop.Core.Factories;
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Plugins.PropertyTranslator.Infrastructure.Interfaces;
using QuaroRo.Nop.Plugins.PropertyTranslator.Installation;
using QuaroRo.Nop.Plugins.PropertyTranslator.Services;
using QuaroRo.Plugins.PropertyTranslator;
using QuaroRo.Plugins.PropertyTranslator.Interfaces;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Data;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Stores;
using Nop.Services.Configuration;
using Nop.Services.Directory;
using Nop.Services.Events;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Plugins;
using Nop.Services.Security;
using Nop.Services.Stores;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.Infrastructure
{
    /// <summary>
	/// Фабрика сервисов
	/// </summary>
	public class PropertyTranslatorServiceFactory: ServiceFactory, IPropertyTranslatorServiceFactory
    {
        readonly ISettingService _settingService;
        readonly IPropertyTranslatorRepository<StringPropertyResource> _repository;
        
        /// <summary>
        /// The shared services are forwarded to the base factory in the order its constructor
        /// expects, together with the plugin descriptor; only the setting service and the repository
        /// are also kept here, for the services built below.
        /// </summary>
        public PropertyTranslatorServiceFactory(
             ICustomerActivityService nopCustomerActivityService,
            ILanguageService languageService,
            ILocalizationService nopLocalizationService,
            IPropertyTranslatorRepository<StringPropertyResource> repository,
            IStaticCacheManager cacheManager,
            ILogger nopLogger,
            IRepository<LocalizedProperty> localizedPropertyRepository,
            IWorkContext workContext, IPictureService nopPictureService,
            IPluginService nopPluginFinder,
            IStoreService nopStoreService,
            IRepository<StoreMapping> storeMappingRepository,
            CatalogSettings catalogSettings,
            IEventPublisher eventPublisher,
             IStoreContext nopStoreContext,
            ISettingService nopSettingService,
            IPermissionService nopPermissionService,
            ICountryService countryService,
            IStateProvinceService stateProvinceService,
            LocalizationSettings localizationSettings
            )
            : base(nopCustomerActivityService, languageService, nopLocalizationService, cacheManager, nopLogger, localizedPropertyRepository, workContext, nopPictureService, nopPluginFinder, nopStoreContext, nopSettingService, nopStoreService, storeMappingRepository, localizationSettings, nopPermissionService, countryService, stateProvinceService, catalogSettings, eventPublisher, Support.PluginDescriptor.Instance)
        {
            _settingService = nopSettingService;
            _repository = repository;
        }
        /// <summary>
        /// Two-letter code the base factory uses for this add-on; keep it at two characters.
        /// </summary>
        protected override string TwoLetterPluginCode => "PT";
        public override QuaroRo.Plugins.Core.Interfaces.Platform.ISetupService CreateSetupService()
        {
            // The setup service receives new services built by this factory on every call.
            return new PropertyTranslatorQuaroRoSetupService(_settingService, CreateResourceService(), CreatePlugin(), CreateCustomerActivityService(), CreateLocalizationService(), CreatePermissionService(), CreatePluginPermissions());
        }

        public override QuaroRo.Nop.Core.Interfaces.IPluginPagesService CreatePluginPages()
        {
           // Page and permission objects are built fresh per call and take no services.
           return new PropertyTranslatorPluginPages();
        }

        /// <summary>
        /// Each call builds a new translator service over the same repository and this factory's
        /// plugin, so callers share no state except through those.
        /// </summary>
        public PropertyTranslatorService<StringPropertyResource> CreatePropertyTranslatorService()
        {
            return new PluginResourceService(_repository, CreateLocalizationService(), CreateLanguageService(), CreateCustomerActivityService(), CreateLogger(), CreatePlugin());
        }

        public override QuaroRoPluginPermissions CreatePluginPermissions()
        {
            return new PropertyTranslatorPluginPermissions();
        }
    }
}
