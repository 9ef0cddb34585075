/*
 * Registers one route sending "Plugins/ResourceTranslator/{action}" requests to this plugin's
 * controllers under a plugin area, then moves it to the front of the route table.
 */
using System.Web.Mvc;
using System.Web.Routing;
using Nop.Web.Framework.Mvc.Routes;

namespace QuaroRo.Nop.Plugins.ResourceTranslator.Infrastructure
{
    public class RouteProvider : IRouteProvider
    {
        /// <summary>
        /// Register routes
        /// </summary>
        /// <param name="routes">Routes</param>
        public void RegisterRoutes(RouteCollection routes)
        {
            // Only this plugin's controller is matched; a bare "Plugins/ResourceTranslator" request
            // goes to ResourceTranslator.Configure.
            var route = routes.MapRoute(PluginInfo.RouteName,
                 "Plugins/ResourceTranslator/{action}",
                 new { controller = "ResourceTranslator", action = "Configure", area = PluginsConstants.BasePathForControllers, id = UrlParameter.Optional },
                 new { area = PluginsConstants.BasePathForControllers },
                 new[] { "QuaroRo.Nop.Plugins.ResourceTranslator.Controllers" }
            );

            // MVC reads the area from DataTokens, not from defaults, when resolving area views.
            route.DataTokens.Add("area", PluginsConstants.BasePathForControllers);

            // MapRoute appends at the end, so re-inserting at index 0 lets this route match before
            // broader patterns already registered.
            routes.Remove(route);
            routes.Insert(0, route);
        }

        public int Priority
        {
            get
            {
                // The framework compares this value across route providers when ordering
                // registration.
                return 256;
            }
        }
    }
}
