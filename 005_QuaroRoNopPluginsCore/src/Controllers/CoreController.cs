/*
 * Admin controller that hands the settings service, the core service factory and the id convertor
 * to its base class. It then asks the factory for a cache service and a plugin-finder service once
 * and keeps them with the factory in read-only fields. Every new controller instance therefore
 * creates its own pair of services.
 */
namespace QuaroRo.Nop.Plugins.Core.Controllers
{
    using QuaroRo.Nop.Core.Controllers;
    using QuaroRo.Nop.Core.Interfaces;
    using QuaroRo.Nop.Plugins.Core.Infrastructure;
    using QuaroRo.Nop.Plugins.Core.Infrastructure.Interfaces;
    using QuaroRo.Plugins.Core.Base;
    using QuaroRo.Plugins.Core.Interfaces.Platform;
    using global::Nop.Services.Cms;
    using global::Nop.Services.Configuration;
    using System;
    using System.Text;


    /// <summary>
    /// Admin controller that keeps the cache and add-on lookup services taken from the core service
    /// factory.
    /// </summary>
    public class CoreController : BaseQuaroRoController
    {
        private readonly ICacheService cacheService;
        private readonly IPluginFinderService pluginFinder;
        private readonly ICoreServiceFactory coreServiceFactory;

        public CoreController(ISettingService settingService, ICorePluginServiceFactory coreServiceFactory, IIdentityConvertor<int> identityConvertor ): base( settingService, coreServiceFactory, identityConvertor)
        {
            // The services are created here in the constructor, before any action runs, and are
            // never replaced afterwards.
            this.cacheService = coreServiceFactory.CreateCacheService();
            this.pluginFinder = coreServiceFactory.CreatePluginFinderService();
            // The factory is kept as ICoreServiceFactory, the type stored in this field, so it
            // must convert implicitly from ICorePluginServiceFactory.
            this.coreServiceFactory = coreServiceFactory;
        }
    }
}
