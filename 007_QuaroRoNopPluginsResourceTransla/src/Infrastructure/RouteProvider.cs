/*
 * Maps the plugin's admin URL to its controller in the Admin area, then puts that route first in
 * the route table.
 */
using System.Web.Mvc;
using System.Web.Routing;
using Nop.Core;
using Nop.Web.Framework.Mvc.Routes;

namespace QuaroRo.Nop.Plugins.ResourceTranslator.Infrastructure
{
	public class RouteProvider : IRouteProvider
	{
		#region Constructors

		public RouteProvider()
		{
		}

		#endregion

		#region Properties

		public int Priority => 260;

		#endregion

		public void RegisterRoutes(RouteCollection routes)
		{
			var route = routes.MapRoute(
				Constants.RouteName,
				"Admin/QuaroRo.ResourceTranslator/Main/{id}",
				new { controller = Constants.Controller, action = Constants.MainAction, area = "Admin", id = UrlParameter.Optional },
				new { area = "Admin" },
				new[] {Constants.NameSpace});
			
			route.DataTokens.Add("area", "admin");
			// Removing the route and reinserting it at index 0 makes it match before routes
			// registered earlier, since routes are tried in order.
			routes.Remove(route);
			routes.Insert(0, route);
		}
	}
}
