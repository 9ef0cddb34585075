using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Nop.Core.Interfaces;
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using QuaroRo.Plugins.ResourceTranslator.Installation;
using IPermissionProvider = Nop.Services.Security.IPermissionProvider;

namespace QuaroRo.Nop.Plugins.ResourceTranslator
{
    /// <summary>
    /// Provides setup support for the plugin.
    /// </summary>
    public class ResourceTranslatorQuaroRoSetupService : QuaroRoSetupService
    {
        #region Fields

        /// <summary>
        /// Handed to each resources object created by GetPluginResources.
        /// </summary>
        private readonly IResourceService _resourceService;
        /// <summary>
        /// Returned unchanged by GetPermissionProvider rather than passed to the base constructor.
        /// </summary>
        private readonly IPermissionProvider _permissionProvider;

        #endregion

        #region Contructor

        /// <summary>
        /// Creates a new instance of <see cref="ResourceTranslatorQuaroRoSetupService"/>.
        /// </summary>
        /// <param name="resourceService">Provides access to the platform resource service.</param>
        /// <param name="plugin">Provides access to the plugin functionality.</param>
        /// <param name="customerActivityService">Provides access to the customer activities system.</param>
        /// <param name="localizationService">Provides access to the localization service.</param>
        /// <param name="permissionService">Provides access to platform permissions.</param>
        /// <param name="permissionProvider">Provides access to system permissions.</param>
        public ResourceTranslatorQuaroRoSetupService(IResourceService resourceService,
                                                      IPlugin plugin,
                                                      ICustomerActivityService customerActivityService,
                                                      ILocalizationService localizationService,
                                                      IPermissionService permissionService,
                                                      IPermissionProvider permissionProvider) :
            base(plugin, customerActivityService, localizationService, permissionService)
        {
            // Kept only for building plugin resources; the base class receives the other services.
            _resourceService = resourceService;
            _permissionProvider = permissionProvider;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Standard installation of the plugin settings in the database.
        /// </summary>
        protected override void InstallSettings()
        {
        }

        /// <summary>
        /// Removes the settings associated with the plugin.
        /// </summary>
        protected override void UninstallSettings()
        {
        }

        /// <summary>
        /// Gets metadata describing the customer activities that are
        /// available for the plugin.
        /// </summary>
        /// <returns>Customer activity definitions.</returns>
        public override ICustomerActivityTypes GetActivityTypes()
        {
            // A fresh activity type set is created per call; nothing is cached between calls.
            return new ResourceTranslatorCustomerActivityTypes();
        }

        /// <summary>
        /// Gets data describing the plugin's various resources.
        /// </summary>
        /// <returns>Plugin resources.</returns>
        public override IPluginResources GetPluginResources()
        {
            // A new resources object is built on every call, each sharing the one resource service
            // injected here.
            return new ResourceTranslatorResources(_resourceService);
        }

        /// <summary>
        /// Gets the permission provider.
        /// </summary>
        /// <returns>Permission provider.</returns>
        public override IPermissionProvider GetPermissionProvider()
        {
            // The same injected provider instance is returned on every call, so all callers see
            // one object.
            return _permissionProvider;
        }

        #endregion
    }
}
