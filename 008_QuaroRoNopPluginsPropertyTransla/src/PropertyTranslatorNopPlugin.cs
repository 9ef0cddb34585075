/*
 * Builds the admin menu entry for the property translator plugin. The constructor hands the
 * service factory to the base class, and GetPluginMenu later reads it back as ServiceFactory to
 * get a localization service for every title. The result is a visible root node whose route area
 * and Url come from PropertyTranslatorDefaults, with two visible children: one reached by
 * controller and action, one by a plain help Url.
 */
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Plugins.PropertyTranslator.Infrastructure.Interfaces;
using Microsoft.AspNetCore.Routing;
using Nop.Web.Framework;
using Nop.Web.Framework.Menu;
using QuaroRo.Nop.Plugins.PropertyTranslator.Infrastructure;

namespace QuaroRo.Nop.Plugins.PropertyTranslator
{
    /// <summary>
    /// Represents a nop plugin for an quaroro plugin
    /// </summary>
    public class PropertyTranslatorNopPlugin : QuaroRoNopPlugin
    {
        public PropertyTranslatorNopPlugin(IPropertyTranslatorServiceFactory serviceFactory)
            : base(serviceFactory)
        {
        }

        /// <summary>
        /// Gets the plugin menu
        /// </summary>
        public override SiteMapNode GetPluginMenu()
        {
            // One localization service is fetched here and reused for all three titles.
            var localizationService = ServiceFactory.CreateLocalizationService();

            var menu = new SiteMapNode()
            {
                Visible = true
            };

            menu.Title = localizationService.GetResource(QuaroRo.Plugins.Core.CoreStringResources.LabelPropertyTranslator);
            menu.SystemName = "TorteLin.Platform.Menu.PropertyTranslator";

            var route = new RouteValueDictionary();
            // The root node carries both this area route value and the fixed Url set below.
            route.Add("area", QuaroRo.Nop.Plugins.PropertyTranslator.Infrastructure.PropertyTranslatorDefaults.PluginPlatform);

            menu.RouteValues = route;
            menu.Url = QuaroRo.Nop.Plugins.PropertyTranslator.Infrastructure.PropertyTranslatorDefaults.PluginUrl;

            // This child is resolved by controller and action within the admin area, so it sets no
            // Url.
            menu.ChildNodes.Add(new SiteMapNode()
            {
                SystemName = "PropertyTranslator.DeletedTranslations",
                Title = localizationService.GetResource(QuaroRo.Plugins.Core.CoreStringResources.LabelPropertyTranslator),
                Visible = true,
                RouteValues = new RouteValueDictionary() { { "area", AreaNames.Admin } },
                ControllerName = "DeletedTranslationsList",
                ActionName = "Index"
            });

            // The help child has only a relative Url and no route values.
            menu.ChildNodes.Add(new SiteMapNode()
            {
                Url = "Help/InformationAboutPropertyTranslator",
                SystemName = "PropertyTranslator.InformationAbout",
                Title = localizationService.GetResource(QuaroRo.Plugins.Core.CoreStringResources.LabelHelp),
                Visible = true
            });

            return menu;
        }
    }
}
