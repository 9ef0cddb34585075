/*
 * Plugin entry point that builds its base from the core service factory, keeps a localization
 * service obtained from it, and adds no admin menu entry.
 */
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Plugins.Core.Infrastructure.Interfaces;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using Microsoft.AspNetCore.Http;
using Nop.Web.Framework.Infrastructure.Extensions;
using Nop.Web.Framework.Menu;

namespace QuaroRo.Nop.Plugins.Core
{
    public class CoreNopPlugin : QuaroRoNopPlugin
    {
        private readonly ILocalizationService _platformLocalizationService;

        public CoreNopPlugin(ICorePluginServiceFactory coreServiceFactory) : base(coreServiceFactory)
        {
            // The factory is asked for this service once, at construction, so every later use of
            // the field shares the same instance.
            _platformLocalizationService = coreServiceFactory.CreateLocalizationService();
        }

        /// <summary>
        /// Returning null means the plugin contributes no node to the admin site map.
        /// </summary>
        public override SiteMapNode GetPluginMenu() => null;
    }
}
