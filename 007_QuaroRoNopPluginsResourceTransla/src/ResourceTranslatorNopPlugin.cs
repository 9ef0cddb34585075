using System;
using Microsoft.AspNetCore.Routing;
using Nop.Core;
using Nop.Services.Plugins;
using Nop.Web.Framework;
using Nop.Web.Framework.Menu;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Nop.Core.Interfaces;
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Plugins.ResourceTranslator.Infrastructure.Interfaces;


namespace QuaroRo.Nop.Plugins.ResourceTranslator
{
    /// <summary>
    /// Provides Nop specific functionality for a BrimeRia plugin.
    /// </summary>
    public class ResourceTranslatorNopPlugin : QuaroRoNopPlugin
    {
        #region Fields

        private readonly IWebHelper _webHelper;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of <see cref="ResourceTranslatorNopPlugin"/>.
        /// </summary>
        /// <param name="serviceFactory">Used to get developer defined services and provify access to them.</param>
        /// <param name="webHelper">Gives the store location for the configuration page URL.</param>
        public ResourceTranslatorNopPlugin(IResourceTranslatorServiceFactory serviceFactory, IWebHelper webHelper) :
            base(serviceFactory)
        {
            _webHelper = webHelper;
        }

        #endregion
    
        #region Methods

        /// <summary>
        /// The menu for the plugin.
        /// </summary>
        /// <returns>The site map node.</returns>
        public override SiteMapNode GetPluginMenu()
        {
            var localizationService = ServiceFactory.CreateLocalizationService();

            // The parent's system name is shared across the suite, so several plugins may supply a
            // node with this same name.
            SiteMapNode siteMapNode = new SiteMapNode()
            {
                SystemName = "BrimeRia.Plugins",
                Title = localizationService.GetResource("BrimeRia Plugins"),
                Visible = true
            };

            // Gives "BrimeRia.Plugins.help", keeping the child name unique under the shared
            // parent.
            string help = siteMapNode.SystemName + ".help";

            SiteMapNode helpSiteMapNode = new SiteMapNode()
            {
                SystemName = help,
                Title = localizationService.GetResource(CoreStringResources.LabelHelp),
                Url = "http://help.example/Plugins/Overview/resourcetranslator.html",
                Visible = true
            };

            // Child system names are derived from the parent, giving
            // "BrimeRia.Plugins.configuration".
            string configuration = siteMapNode.SystemName + ".configuration";
            RouteValueDictionary configurationRouteValues = new RouteValueDictionary();
            // The area route value is required so the link targets the area controller rather than
            // a root-level one.
            configurationRouteValues.Add("area", AreaNames.Admin);

            // The configuration page resolves to the Index action of ResourceTranslator within the
            // Admin area; renaming the controller or area breaks this link.
            SiteMapNode configurationSiteMapNode = new SiteMapNode()
            {
                SystemName = configuration,
                ControllerName = "ResourceTranslator",
                ActionName = "Index",
                RouteValues = configurationRouteValues,
                Title = localizationService.GetResource("Plugins.ResourceTranslator.Configuration"),
                Visible = true,
            };

            // Configuration is added before help, so it appears first in the menu.
            siteMapNode.ChildNodes.Add(configurationSiteMapNode);
            siteMapNode.ChildNodes.Add(helpSiteMapNode);

            return siteMapNode;
        }

        /// <summary>
        /// Gets the URL of the translator screen, which is also the configuration page.
        /// </summary>
        public override string GetConfigurationPageUrl()
        {
            return $"{_webHelper.GetStoreLocation()}Admin/ResourceTranslator/Index";
        }

        #endregion
    }
}
