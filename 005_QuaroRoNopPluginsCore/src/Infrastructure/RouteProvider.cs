/*
 * Puts the plugin's admin configure route and its view engine ahead of existing ones, so the
 * configure URL reaches the plugin controller and finds its views.
 */
using Nop.Web.Framework.Mvc.Routes;
using System.Web.Mvc;
using System.Web.Routing;

namespace QuaroRo.Nop.Plugins.Core.Infrastructure
{
    public class RouteProvider : IRouteProvider
    {
        public int Priority
        {
            get { return 0; }
        }

        public void RegisterRoutes(RouteCollection routes)
        {
            var route = routes.MapRoute("Plugin.BrimeRia.Core.Configure",
                 "Plugins/CEC/Configure",
                 new { controller = "Plugins", action = "Configure", area = "admin", id = UrlParameter.Optional },
                 new { id = @"\d*" },
                 new[] { "Nop.Plugin.Misc.Core.Controllers" }
            );
            route.DataTokens.Add("area", "admin");
            // MapRoute appends, so the route is moved to the front and matched before earlier,
            // broader routes.
            routes.Remove(route);
            routes.Insert(0, route);
            // Index 0 makes these view locations searched before any other engine's.
            ViewEngines.Engines.Insert(0, new CoreViewEngine());
        }
    }
}
