/*
 * Builds the resource translator plugin's services by hand instead of through the container. The
 * constructor passes every platform service except the repository on to the base ServiceFactory,
 * together with this plugin's descriptor, and keeps the repository itself. The Create methods
 * assemble new objects on every call from the base factory's Create methods. CreateSetupService
 * and CreateResourceTranslatorService combine those base pieces with this plugin's permissions,
 * plugin and repository.
 */
using QuaroRo.Nop.Core.Factories;
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Plugins.ResourceTranslator.Infrastructure.Interfaces;
using QuaroRo.Nop.Plugins.ResourceTranslator.Installation;
using QuaroRo.Nop.Plugins.ResourceTranslator.Services;
using QuaroRo.Plugins.ResourceTranslator;
using QuaroRo.Plugins.ResourceTranslator.Interfaces;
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

namespace QuaroRo.Nop.Plugins.ResourceTranslator.Infrastructure
{
    /// <summary>
    /// Builds the translator's services by hand from the platform services of the container and the
    /// resource repository.
    /// </summary>
    public class ResourceTranslatorServiceFactory : ServiceFactory, IResourceTranslatorServiceFactory
    {
        /// <summary>
        /// This is the one dependency the base factory does not take, and every translator service
        /// built here shares this instance.
        /// </summary>
        private readonly IResourceTranslatorRepository _repository;

        /// <summary>
        /// The arguments reach base in a different order from this constructor's parameters. A new
        /// platform service must therefore be placed where the base constructor expects it, not
        /// simply appended. The last base argument is the shared plugin descriptor instance, which
        /// ties the base factory to this plugin.
        /// </summary>
        public ResourceTranslatorServiceFactory(ICustomerActivityService nopCustomerActivityService,
            ILanguageService languageService,
            ILocalizationService nopLocalizationService,
            IResourceTranslatorRepository repository,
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
            LocalizationSettings localizationSettings)
            : base(nopCustomerActivityService, languageService, nopLocalizationService, cacheManager,
                  nopLogger, localizedPropertyRepository, workContext, nopPictureService, nopPluginFinder,
                  nopStoreContext, nopSettingService, nopStoreService, storeMappingRepository, localizationSettings,
                  nopPermissionService, countryService, stateProvinceService, catalogSettings, eventPublisher, global::Constants.PluginDescriptor.Instance)
        {
            _repository = repository;
        }

        /// <summary>
        /// Two-letter code used by the base factory to tell this plugin apart.
        /// </summary>
        protected override string TwoLetterPluginCode => "RT";

        /// <summary>
        /// Each call returns a new pages object; nothing is cached.
        /// </summary>
        public override QuaroRo.Nop.Core.Interfaces.IPluginPagesService CreatePluginPages()
        {
            return new ResourceTranslatorPluginPages();
        }

        /// <summary>
        /// CreateSetupService also calls this, so each setup service gets a permissions object of
        /// its own.
        /// </summary>
        public override QuaroRoPluginPermissions CreatePluginPermissions()
        {
            return new ResourceTranslatorPluginPermissions();
        }

        /// <summary>
        /// Each call creates a new setup service with new permissions and a new resource service.
        /// </summary>
        public override QuaroRo.Plugins.Core.Interfaces.Platform.ISetupService CreateSetupService()
        {
            return new ResourceTranslatorQuaroRoSetupService(CreateResourceService(),
                CreatePlugin(),
                CreateCustomerActivityService(),
                CreateLocalizationService(),
                CreatePermissionService(),
                CreatePluginPermissions());
        }

        /// <summary>
        /// Each call returns a new translator service over the same repository.
        /// </summary>
        public ResourceTranslatorService CreateResourceTranslatorService()
        {
            // The declared return type is ResourceTranslatorService, but the object built is a
            // PluginResourceService, so callers see only the declared type's members. The
            // repository passed first is the one the constructor kept.
            return new PluginResourceService(_repository,
                CreateLocalizationService(),
                CreateLanguageService(),
                CreateCustomerActivityService(),
                CreateLogger(),
                CreatePlugin());
        }
    }
}
