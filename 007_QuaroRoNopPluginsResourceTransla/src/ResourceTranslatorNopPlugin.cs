using System;
using Microsoft.AspNetCore.Routing;
using Nop.Services.Plugins;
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
        #region Constructor

        /// <summary>
        /// Creates a new instance of <see cref="ResourceTranslatorNopPlugin"/>.
        /// </summary>
        /// <param name="serviceFactory">Used to get developer defined services and provify access to them.</param>
        public ResourceTranslatorNopPlugin(IResourceTranslatorServiceFactory serviceFactory) :
            base(serviceFactory)
        {
        }

        #endregion
    
        #region Methods

        /// <summary>
        /// The menu for the plugin.
        /// </summary>
        /// <returns>The site map node.</returns>
        public override SiteMapNode GetPluginMenu()
        {
            // The parent's system name is shared across the suite, so several plugins may supply a
            // node with this same name.
            SiteMapNode siteMapNode = new SiteMapNode()
            {
                SystemName = "BrimeRia.Plugins",
                Title = LocalizationService.GetString("BrimeRia Plugins"),
                Visible = true
            };

            // Gives "BrimeRia.Plugins.help", keeping the child name unique under the shared
            // parent.
            string help = siteMapNode.SystemName + ".help";

            SiteMapNode helpSiteMapNode = new SiteMapNode()
            {
                SystemName = help,
                Title = LocalizationService.GetString(CoreStringResources.LabelHelp),
                Url = "http://help.example/Plugins/Overview/resourcetranslator.html",
                Visible = true
            };

            // Child system names are derived from the parent, giving
            // "BrimeRia.Plugins.configuration".
            string configuration = siteMapNode.SystemName + ".configuration";
            RouteValueDictionary configurationRouteValues = new RouteValueDictionary();
            // The area route value is required so the link targets the area controller rather than
            // a root-level one.
            configurationRouteValues.Add("area", "BrimeRia");

            // The configuration page resolves to the Index action of
            // ResourceTranslatorConfiguration within the BrimeRia area; renaming the controller or
            // area breaks this link.
            SiteMapNode configurationSiteMapNode = new SiteMapNode()
            {
                SystemName = configuration,
                ControllerName = "ResourceTranslatorConfiguration",
                ActionName = "Index",
                RouteValues = configurationRouteValues,
                Title = LocalizationService.GetString("Plugins.ResourceTranslator.Configuration"),
                Visible = true,
            };

            // Configuration is added before help, so it appears first in the menu.
            siteMapNode.ChildNodes.Add(configurationSiteMapNode);
            siteMapNode.ChildNodes.Add(helpSiteMapNode);

            return siteMapNode;
        }

        #endregion
    }
}
