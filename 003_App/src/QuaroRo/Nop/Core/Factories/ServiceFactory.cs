/*
 * Adapts the Nop host's services to the QuaroRo plugin platform interfaces. The constructor stores
 * the host services it is given, builds a reduced copy of the plugin descriptor and creates the
 * plugin object once. The Create methods wrap host services in adapter objects. They share one
 * IdentityConvertor instance and one lazily built logger. Derived classes supply the two-letter
 * code, the setup service, the plugin pages and the permissions. The pages, the permissions and
 * the code are already read while the base constructor runs.
 */
using Autofac;
using QuaroRo.Nop.Core.Interfaces;
using QuaroRo.Nop.Core.Services;
using QuaroRo.Plugins.Core.Base;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using System.Threading;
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
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using QuaroRo.Plugins.Core;
using QuaroRo.Nop.Core.Infrastructure;

namespace QuaroRo.Nop.Core.Factories
{
    public abstract class ServiceFactory : IServiceFactory, ICoreServiceFactory
    {
        #region Fields

        private readonly global::Nop.Services.Logging.ICustomerActivityService _nopCustomerActivityService;
        private readonly global::Nop.Services.Localization.ILanguageService _languageService;
        private readonly global::Nop.Services.Localization.ILocalizationService _nopLocalizationService;
        private readonly IStaticCacheManager _cacheManager;
        private readonly IRepository<LocalizedProperty> _localizedPropertyRepository;
        private readonly global::Nop.Services.Logging.ILogger _nopLogger;
        private readonly IWorkContext _workContext;
        private readonly IPictureService _nopPictureService;
        private readonly IPluginService _nopPluginFinder;
        private readonly IStoreContext _nopStoreContext;
        private ISettingService _nopSettingService;
        private readonly global::Nop.Services.Stores.IStoreService _nopStoreService;
        private readonly IRepository<StoreMapping> _storeMappingRepository;
        private readonly LocalizationSettings _localizationSettings;
        private readonly global::Nop.Services.Security.IPermissionService _nopPermissionService;
        private readonly ICountryService _countryService;
        private readonly IStateProvinceService _stateProvinceService;
        private readonly CatalogSettings _catalogSettings;
        private readonly IEventPublisher _eventPublisher;
        /// <summary>
        /// A single convertor instance is handed to every adapter that converts identifiers, so all
        /// of them convert ids the same way.
        /// </summary>
        private readonly IIdentityConvertor<int> identityConvertor;


        /// <summary>
        /// Built once in the constructor, then returned unchanged by CreatePlugin() and by
        /// PluginService.
        /// </summary>
        private readonly QuaroRo.Plugins.Core.Interfaces.Platform.IPlugin plugin;
        /// <summary>
        /// Left null until the first GetLogger call; after that, every logger request from this
        /// instance returns this object.
        /// </summary>
        private DefaultLogger defaultLogger;

        public ServiceFactory(global::Nop.Services.Logging.ICustomerActivityService nopCustomerActivityService, global::Nop.Services.Localization.ILanguageService languageService, global::Nop.Services.Localization.ILocalizationService nopLocalizationService, IStaticCacheManager cacheManager, global::Nop.Services.Logging.ILogger nopLogger, IRepository<LocalizedProperty> localizedPropertyRepository, IWorkContext workContext, IPictureService nopPictureService, IPluginService nopPluginFinder, IStoreContext nopStoreContext, ISettingService nopSettingService, global::Nop.Services.Stores.IStoreService nopStoreService, IRepository<StoreMapping> storeMappingRepository, LocalizationSettings localizationSettings, global::Nop.Services.Security.IPermissionService nopPermissionService, ICountryService countryService, IStateProvinceService stateProvinceService, CatalogSettings catalogSettings, IEventPublisher eventPublisher, IPluginDescriptor basePluginDescriptor)
        {
            this._nopCustomerActivityService = nopCustomerActivityService;
            this._languageService = languageService;
            this._nopLocalizationService = nopLocalizationService;
            this._cacheManager = cacheManager;
            this._localizedPropertyRepository = localizedPropertyRepository;
            this._nopLogger = nopLogger;
            this._nopPictureService = nopPictureService;
            this._nopPluginFinder = nopPluginFinder;
            this._nopStoreContext = nopStoreContext;
            this._nopSettingService = nopSettingService;
            this._nopStoreService = nopStoreService;
            this._storeMappingRepository = storeMappingRepository;
            this._workContext = workContext;
            this._localizationSettings = localizationSettings;
            this._nopPermissionService = nopPermissionService;
            this._countryService = countryService;
            this._stateProvinceService = stateProvinceService;
            this._catalogSettings = catalogSettings;
            this._eventPublisher = eventPublisher;
            identityConvertor = new IdentityConvertor();
            // Only the product name, platform version, system name and platform name are copied into
            // the descriptor this factory exposes. Other descriptor data is not carried over.
            var pluginDescriptor = new LongLivingPluginDescriptor();
            pluginDescriptor.ProductName = basePluginDescriptor.ProductName;
            pluginDescriptor.PlatformVersion = basePluginDescriptor.PlatformVersion;
            pluginDescriptor.SystemName = basePluginDescriptor.SystemName;
            pluginDescriptor.PlatformName = basePluginDescriptor.PlatformName;
            // This must come before the CreatePlugin call below. CreatePlugin reaches GetLogger,
            // which reads PluginDescriptor.SystemName, _workContext, _nopStoreContext and
            // _nopLogger, and all of these are assigned above.
            this._pluginDescriptor = pluginDescriptor;
            // A base constructor call here runs the derived overrides of CreatePluginPages,
            // CreatePluginPermissions and TwoLetterPluginCode before the derived constructor body.
            // Those overrides therefore cannot rely on fields the derived constructor sets. The
            // plugin receives the full incoming descriptor, not the reduced copy.
            plugin = CreatePlugin(basePluginDescriptor);
        }



        #endregion


        #region Methods ICoreServiceFactory
        /// <summary>
        /// Callers get the copy made in the constructor, so only the four copied values are filled
        /// in.
        /// </summary>
        public IBasePluginDescriptor PluginDescriptor
        {
            get
            {
                return _pluginDescriptor;
            }
        }


        public ISettingService NopSettingService
        {
            get
            {
                return this._nopSettingService;
            }
        }

        /// <summary>
        /// Runs this factory's setup service when the host installs or uninstalls the plugin.
        /// </summary>
        public ContentManagement ContentManagement => new ContentManagement(this);

        /// <summary>
        /// The plugin object built in the constructor.
        /// </summary>
        public Plugin PluginService => (Plugin)this.plugin;

        public IStoreContext StoreContext => this._nopStoreContext;

        #endregion

        #region Methods


        /// <summary>
        /// Read once, by the first GetLogger call. That call happens during construction, so the
        /// value is fixed into the operation context for the whole life of this factory.
        /// </summary>
        protected abstract string TwoLetterPluginCode { get; }



        /// <summary>
        /// Each read goes through CreateLogger, so it yields the cached logger rather than a new
        /// one.
        /// </summary>
        protected QuaroRo.Plugins.Core.Interfaces.Platform.ILogger Logger => CreateLogger();
        protected ISettingService SettingsService => NopSettingService;

        /// <summary>
        /// Except for CreatePlugin(), each Create method builds a new adapter on every call.
        /// Services that need logging all get the same cached DefaultLogger.
        /// </summary>
        public QuaroRo.Plugins.Core.Interfaces.Platform.ICacheService CreateCacheService()
        {
            return new QuaroRo.Nop.Core.Services.CacheService(this.NopSettingService);
        }


        public QuaroRo.Plugins.Core.Interfaces.Platform.ICustomerActivityService CreateCustomerActivityService()
        {
            // A fresh localization adapter is built for each activity service created here.
            return new QuaroRo.Nop.Core.Services.CustomerActivityService(_nopCustomerActivityService, this.CreateLocalizationService(), _workContext, this.GetLogger());
        }

        public QuaroRo.Plugins.Core.Interfaces.Platform.IStoreService CreateStoreService()
        {
            return new QuaroRo.Nop.Core.Services.StoreService(_nopStoreService, _storeMappingRepository, _cacheManager, identityConvertor, _catalogSettings, _eventPublisher, _nopStoreContext, this.PluginDescriptor);
        }

        public QuaroRo.Plugins.Core.Interfaces.Platform.IImageService CreateImageService()
        {
            return new QuaroRo.Nop.Core.Services.ImageService(identityConvertor, _nopPictureService, this.GetLogger());
        }


        public QuaroRo.Plugins.Core.Interfaces.Platform.ILanguageService CreateLanguageService()
        {
            return new QuaroRo.Nop.Core.Services.LanguageService(identityConvertor, _languageService);
        }

        public QuaroRo.Plugins.Core.Interfaces.Platform.ILicenseService CreateLicenseService()
        {
            // The same DefaultLogger instance is passed for both constructor arguments.
            return new QuaroRo.Plugins.Core.Services.LicenseService(this.GetLogger(), this.GetLogger());
        }

        public QuaroRo.Plugins.Core.Interfaces.Platform.ILocalizationItemService CreateLocalizationItemService(IPluginDescriptor pluginDescriptor)
        {
            return new QuaroRo.Nop.Core.Services.LocalizationItemService(identityConvertor, _languageService, _cacheManager, _localizedPropertyRepository, _localizationSettings, this.PluginDescriptor.SystemName);
        }

        /// <summary>
        /// Resources are scoped by the SystemName copied into this factory's descriptor in the
        /// constructor.
        /// </summary>
        public QuaroRo.Plugins.Core.Interfaces.Platform.ILocalizationItemService CreateLocalizationItemService()
        {
            return new QuaroRo.Nop.Core.Services.LocalizationItemService(identityConvertor, _languageService, _cacheManager, _localizedPropertyRepository, _localizationSettings, this.PluginDescriptor.SystemName);
        }


        public QuaroRo.Plugins.Core.Interfaces.Platform.ILocalizationService CreateLocalizationService()
        {
            return new QuaroRo.Nop.Core.Services.LocalizationService(_nopLocalizationService, _languageService, this.GetLogger(), identityConvertor);
        }

        /// <summary>
        /// Creates nothing new; it returns the instance cached by GetLogger.
        /// </summary>
        public QuaroRo.Plugins.Core.Interfaces.Platform.ILogger CreateLogger()
        {
            return this.GetLogger();
        }



        public QuaroRo.Plugins.Core.Interfaces.Platform.ISecurityFactory CreateModelFactory()
        {
            return new QuaroRo.Nop.Core.Factories.SecurityFactory(this.GetLogger());
        }

        public QuaroRo.Plugins.Core.Interfaces.Platform.IPluginFinderService CreatePluginFinderService()
        {
            return new QuaroRo.Nop.Core.Services.PluginFinderService(this._nopPluginFinder, this.GetLogger());
        }

        public QuaroRo.Plugins.Core.Interfaces.Platform.IPlugin CreatePlugin(IPluginDescriptor pluginDescriptor)
        {
            // Navigation combines the derived class's pages and permissions. Every logger argument
            // here resolves to the same cached DefaultLogger.
            return new QuaroRo.Nop.Core.Services.Plugin(pluginDescriptor, this._nopPluginFinder, this._nopStoreContext, new QuaroRo.Nop.Core.Services.Navigation(this.CreatePluginPages(), this.CreatePluginPermissions(), this.CreateLogger(), this.GetLogger()), this.CreateLogger(), this.GetLogger());
        }

        public QuaroRo.Plugins.Core.Interfaces.Platform.IResourceService CreateResourceService()
        {
            return new ResourceService();
        }

        public QuaroRo.Plugins.Core.Interfaces.Platform.IBlobService CreateBlobService()
        {
            return new QuaroRo.Nop.Core.Services.FileService(this.PluginDescriptor, this._nopPluginFinder, this.GetLogger());
        }

        /// <summary>
        /// Derived classes decide the setup service.
        /// </summary>
        public abstract ISetupService CreateSetupService();

        /// <summary>
        /// Called from the base constructor through CreatePlugin, before any derived constructor
        /// body runs.
        /// </summary>
        public abstract IPluginPagesService CreatePluginPages();
        /// <summary>
        /// Also called during base construction, together with CreatePluginPages, to build the
        /// plugin's navigation.
        /// </summary>
        public abstract QuaroRoPluginPermissions CreatePluginPermissions();

        public QuaroRo.Nop.Core.Interfaces.IPermissionService CreatePermissionService()
        {
            return new Services.PermissionService(_nopPermissionService);
        }

        /// <summary>
        /// Returns the object built in the constructor, so repeated calls share one plugin instead
        /// of building new ones.
        /// </summary>
        public QuaroRo.Plugins.Core.Interfaces.Platform.IPlugin CreatePlugin()
        {
            return this.plugin;
        }

        public QuaroRo.Plugins.Core.Interfaces.Platform.IRegionService CreateRegionService()
        {
            return new QuaroRo.Nop.Core.Services.RegionService(this._countryService, this._stateProvinceService, identityConvertor);
        }
        #endregion


        protected QuaroRo.Plugins.Core.DefaultLogger GetLogger()
        {
            if (defaultLogger == null)
            {
                // The context is built only once per factory. It captures a process-wide operation
                // number, the descriptor's SystemName, the current customer and store ids as
                // strings, and the two-letter code. Later changes to the work or store context do
                // not reach this logger. For example, if two factories have already built loggers,
                // this one gets operation number 3.
                var operationContext = new QuaroRo.Nop.Core.Models.OperationContext(Interlocked.Increment(ref _operationCounter), PluginDescriptor.SystemName, _workContext.CurrentCustomer.Id.ToString(), _nopStoreContext.CurrentStore.Id.ToString(), TwoLetterPluginCode);
                // The inner Logger writes through the host logger and work context; DefaultLogger
                // adds the operation context to it.
                defaultLogger = new DefaultLogger(new Logger(_nopLogger, _workContext), operationContext);
            }
            return defaultLogger;
        }

        private readonly IBasePluginDescriptor _pluginDescriptor;


        /// <summary>
        /// Static, so one counter is shared by every ServiceFactory subclass in the process.
        /// Interlocked.Increment makes each number unique under concurrency and wraps to
        /// int.MinValue after int.MaxValue.
        /// </summary>
        private static int _operationCounter;

    }
}
