/*
 * Single entry point through which a plugin obtains platform services: logging, localization,
 * customer activity, stores, languages, images, licensing, cache, resources, plugin lookup, setup,
 * blobs and regions. It also exposes the IBasePluginDescriptor it serves. CreatePlugin is the only
 * creator that takes an argument, an IPluginDescriptor, which adds ProductKey to the base
 * descriptor.
 */
using QuaroRo.Plugins.Core.Interfaces.Plugin;

namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
    public interface IServiceFactory
    {
        IBasePluginDescriptor PluginDescriptor { get; }

        ILogger CreateLogger();

        ILocalizationItemService CreateLocalizationItemService();

        ICustomerActivityService CreateCustomerActivityService();

        IStoreService CreateStoreService();

        ILanguageService CreateLanguageService();

        ILocalizationService CreateLocalizationService();

        IImageService CreateImageService();

        IPlugin CreatePlugin(IPluginDescriptor pluginDescriptor);

        ILicenseService CreateLicenseService();

        ICacheService CreateCacheService();

        IResourceService CreateResourceService();

        IPluginFinderService CreatePluginFinderService();

        ISetupService CreateSetupService();

        IBlobService CreateBlobService();

        IRegionService CreateRegionService();
    }
}
