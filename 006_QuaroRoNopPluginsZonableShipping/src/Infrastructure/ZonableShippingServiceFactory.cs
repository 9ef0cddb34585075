/*
 * Builds the plugin's services by hand. The base ServiceFactory receives the platform services
 * plus the shared descriptor. Each Create method assembles one object from the base Create
 * helpers, the injected repository and object context, and this factory's captured context. The
 * constructor snapshots the current store's URL, the current customer's username and the converted
 * store id, so every zonable shipping service built later by one factory instance sees those same
 * values. Setup and shipping services each receive a fresh plugin built from the descriptor.
 */
using QuaroRo.Nop.Core.Factories;
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Core.Models;
using QuaroRo.Nop.Plugins.ZonableShipping.Data;
using QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure.Interfaces;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Repositories;
using DelegateBinding;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Data;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Stores;
using Nop.Services.Configuration;
using Nop.Services.Directory;
using Nop.Services.Events;
using Nop.Services.Logging;
using Nop.Services.Localization;
using Nop.Services.Media;
using Nop.Services.Plugins;
using Nop.Services.Security;
using Nop.Services.Stores;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure
{
    public class ZonableShippingServiceFactory : ServiceFactory, IZonableShippingServiceFactory
    {
        private readonly IZonableShippingRepository _repository;
        private readonly IMeasureService _measureService;
        private readonly MeasureSettings _measureSettings;
        private readonly ZonableShippingObjectContext _shippingObjectContext;
        private readonly ICurrentContext _currentContext;

        public ZonableShippingServiceFactory(ICustomerActivityService nopCustomerActivityService,
            ILanguageService languageService,
            ILocalizationService nopLocalizationService,
            IZonableShippingRepository repository,
            IStaticCacheManager cacheManager,
             ILogger nopLogger,
            IRepository<LocalizedProperty> localizedPropertyRepository,
            IWorkContext workContext,
            IPictureService nopPictureService,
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
            LocalizationSettings localizationSettings,
            IMeasureService measureService,
            MeasureSettings measureSettings,
            ZonableShippingObjectContext shippingObjectContext)
            : base(nopCustomerActivityService, languageService, nopLocalizationService, cacheManager,
                  nopLogger, localizedPropertyRepository, workContext, nopPictureService, nopPluginFinder,
                  nopStoreContext, nopSettingService, nopStoreService, storeMappingRepository, localizationSettings,
                  nopPermissionService, countryService, stateProvinceService, catalogSettings, eventPublisher, ShippingPluginDescriptor.Instance)
        {
            _repository = repository;
            _measureService = measureService;
            _measureSettings = measureSettings;
            _shippingObjectContext = shippingObjectContext;
            // The snapshot is taken once, at construction. Under Autofac's per-dependency
            // lifetime, each resolution brings a new factory and so a fresh snapshot. CurrentStore
            // and CurrentCustomer are read here, so the store and work contexts must already
            // resolve them when the factory is built.
            _currentContext = new CurrentContext()
            {
                CurrentDomain = nopStoreContext.CurrentStore.Url,
                CurrentUser = workContext.CurrentCustomer.Username,
                StoreId = new QuaroRo.Nop.Core.Services.IdentityConvertor().ToIdentity(nopStoreContext.CurrentStore.Id)
            };            
        }

        protected override string TwoLetterPluginCode => "ZS";

        public Services.Interfaces.IMeasureService CreateMeasureService()
        {
            // Wraps the platform's measure service and measure settings in the plugin's own
            // measure service, with a new wrapper per call.
            return new Services.MeasureService(_measureService, _measureSettings);
        }

        public override QuaroRo.Nop.Core.Interfaces.IPluginPagesService CreatePluginPages()
        {
            return new ZonableShippingPluginPages();
        }

        public override QuaroRoPluginPermissions CreatePluginPermissions()
        {
            return new ZonableShippingPluginPermissions();
        }

        public override QuaroRo.Plugins.Core.Interfaces.Platform.ISetupService CreateSetupService()
        {
            // CreatePluginPermissions() is passed where the setup service expects an
            // IPermissionProvider, so the permissions object serves as that provider. Each call
            // builds a new setup service with new sub-services but shares the injected repository
            // and object context.
            return new ZonableShippingQuaroRoSetupService(base.CreatePlugin(ShippingPluginDescriptor.Instance), 
                CreateCustomerActivityService(),
                CreateLocalizationService(),
                CreatePermissionService(),
                CreatePluginPermissions(),
                CreateResourceService(),
                _repository, 
                CreateLocalizationItemService(),
                CreateStoreService(),
                _shippingObjectContext);
        }

        public QuaroRo.Plugins.ZonableShipping.Interfaces.Services.IZonableShippingService CreateZonableShippingService()
        {
            // The shipping service gets the context captured in the constructor, not a new one.
            // Its store and user values therefore reflect the moment the factory was created.
            return new QuaroRo.Plugins.ZonableShipping.Services.ZonableShippingService(base.CreatePlugin(ShippingPluginDescriptor.Instance),
                CreateLocalizationService(),
                _repository,
                CreateCustomerActivityService(),
                CreateLogger(),
                CreateRegionService(),
                CreateStoreService(),
                _currentContext,
                CreateLicenseService());
        }
    }
}
