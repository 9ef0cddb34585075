/*
 * Adapts the shared setup flow for this plugin. The base class receives the plugin, activity,
 * localization and permission services. The overrides supply the object context as database
 * installer, the permission provider, the resource set and the activity types. Installing adds no
 * settings. Uninstalling clears the localizations of every delivery-date record and shipping
 * provider the repository returns, and saves each provider's store limits.
 */
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Plugins.ZonableShipping.Data;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using QuaroRo.Plugins.ZonableShipping.Installation;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Repositories;
using QuaroRo.Plugins.ZonableShipping.Models;
using Nop.Services.Security;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure
{
    public class ZonableShippingQuaroRoSetupService : QuaroRoSetupService
    {
        private readonly IPermissionProvider _permissionProvider;
        private readonly IResourceService _resourceService;
        private readonly IZonableShippingRepository _repository;
        private readonly ILocalizationItemService _localizationItemService;
        private readonly IStoreService _storeService;
        private readonly ZonableShippingObjectContext _shippingObjectContext;

        public ZonableShippingQuaroRoSetupService(IPlugin plugin, 
            ICustomerActivityService customerActivityService, 
            ILocalizationService localizationService, 
            QuaroRo.Nop.Core.Interfaces.IPermissionService permissionService,
           IPermissionProvider permissionProvider, 
           IResourceService resourceService, 
           IZonableShippingRepository repository,
        ILocalizationItemService localizationItemService,
        IStoreService storeService,
            ZonableShippingObjectContext shippingObjectContext)
            : base(plugin, customerActivityService, localizationService, permissionService)
        {
            _permissionProvider = permissionProvider;
            _resourceService = resourceService;
            _repository = repository;
            _localizationItemService = localizationItemService;
            _storeService = storeService;
            _shippingObjectContext = shippingObjectContext;
        }
        /// <summary>
        /// Returns the injected object context, which implements IDatabaseInstaller, for the base
        /// flow to run.
        /// </summary>
        public override IDatabaseInstaller GetDatabaseInstaller()
        {
            return _shippingObjectContext;
        }
        public override IPermissionProvider GetPermissionProvider()
        {
            return _permissionProvider;
        }

        /// <summary>
        /// Left empty, so installing creates no plugin settings here.
        /// </summary>
        protected override void InstallSettings()
        {

        }

        protected override void UninstallSettings()
        {
            // Localizations are removed per delivery-date record by its Id. An empty list skips
            // the loop and leaves nothing to clean up.
            var records = _repository.GetDeliveryDates();
            foreach (var record in records)
            {
                _localizationItemService.DeleteItemLocalizations<DeliveryDates>(record.Id);
            }

            // Providers are handled after delivery dates. Each provider loses its ShippingProvider
            // localizations before its store limits are saved.
            var providers = _repository.GetShippingProviders();
            foreach (var item in providers)
            {
                _localizationItemService.DeleteItemLocalizations<ShippingProvider>(item.Id);
                // A provider read from the repository carries no stores, so saving its limits
                // removes all of its store mappings.
                _storeService.SaveLimits(item);
            }            
        }

        public override IPluginResources GetPluginResources()
        {
            // Builds a new resource set on each call, wrapping the injected resource service.
            return new ZonableShippingPluginResources(_resourceService);
        }

        /// <summary>
        /// The activity types the plugin logs under.
        /// </summary>
        public override ICustomerActivityTypes GetActivityTypes()
        {
            return new ZonableShippingCustomerActivityTypes();
        }
    }
}
