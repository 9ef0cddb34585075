using QuaroRo.Nop.Core;
using QuaroRo.Nop.Core.Factories;
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Core.Interfaces;
using QuaroRo.Nop.Plugins.PropertyTranslator.Infrastructure.Interfaces;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.PropertyTranslator;
using QuaroRo.Plugins.PropertyTranslator.Interfaces;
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
        /// expects, together with Constants.SystemName; only the setting service and the repository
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
            : base(nopCustomerActivityService, languageService, nopLocalizationService, cacheManager, nopLogger, localizedPropertyRepository, workContext, nopPictureService, nopPluginFinder, nopStoreContext, nopSettingService, nopStoreService, storeMappingRepository, localizationSettings, nopPermissionService, countryService, stateProvinceService, catalogSettings, eventPublisher, Constants.SystemName)
        {
            _settingService = nopSettingService;
            _repository = repository;
        }
        /// <summary>
        /// Two-letter code the base factory uses for this add-on; keep it at two characters.
        /// </summary>
        protected override string TwoLetterPluginCode => "PT";
        public override ISetupService CreateSetupService()
        {
            // The setup service receives its own new translator service, separate from any
            // instance made by CreatePropertyTranslatorService, and this factory itself.
            return new DefaultSetupService( _settingService, new PropertyTranslatorService<StringPropertyResource>(_repository, _nopLocalizationService, _nopLanguageService, _nopLogger, _cacheManager, _iNopStoreContext, _eventPublisher),this, Constants.SystemName);
        }

        public override IPluginPagesService CreatePluginPages()
        {
           // Page and permission objects are built fresh per call and take no services.
           return new PluginPagesService();
        }

        /// <summary>
        /// Each call builds a new translator service over the same repository, cache and store
        /// context, so callers share no state except through those.
        /// </summary>
        public PropertyTranslatorService<StringPropertyResource> CreatePropertyTranslatorService()
        {
            return new PropertyTranslatorService<StringPropertyResource>(_repository, _nopLocalizationService, _nopLanguageService, _nopLogger, _cacheManager, _iNopStoreContext, _eventPublisher);
        }

        public override QuaroRoPluginPermissions CreatePluginPermissions()
        {
            return new PluginPermissions();
        }
    }
}
