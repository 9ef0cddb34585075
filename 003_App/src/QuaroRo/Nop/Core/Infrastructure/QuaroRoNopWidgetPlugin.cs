/*
 * Extends the admin plugin base into a Nop widget plugin. The configuration and display routes
 * come from the page routes the service factory builds. By default it lists no widget zones, and
 * subclasses must name the view component for each zone.
 */
using QuaroRo.Nop.Core.Domains;
using Microsoft.AspNetCore.Routing;
using Nop.Services.Cms;
using System.Collections.Generic;

namespace QuaroRo.Nop.Core.Infrastructure
{
    public abstract class QuaroRoNopWidgetPlugin : QuaroRoNopPlugin, IWidgetPlugin
    {
        protected QuaroRoNopWidgetPlugin(Interfaces.ICoreServiceFactory serviceFactory) : base(serviceFactory)
        {
        }


        /// <summary>
        /// Defaults to false, so the widget appears in the widget list unless a subclass overrides
        /// this.
        /// </summary>
        public virtual bool HideInWidgetList => false;

        public void GetConfigurationRoute(out string actionName, out string controllerName, out RouteValueDictionary routeValues)
        {
            // A new plugin pages object is built on each call, and its route values are handed
            // back through the out parameters.
            PageRoute configRoute = ServiceFactory.CreatePluginPages().GetConfigurationPage();

            actionName = configRoute.ActionName;
            controllerName = configRoute.ControllerName;
            routeValues = configRoute.RouteValues;
        }

        public void GetDisplayWidgetRoute(string widgetZone, out string actionName, out string controllerName, out RouteValueDictionary routeValues)
        {
            // The same display route is returned for every zone, since widgetZone is not consulted
            // here.
            PageRoute displayRoute = ServiceFactory.CreatePluginPages().GetDisplayWidgetPage();

            actionName = displayRoute.ActionName;
            controllerName = displayRoute.ControllerName;
            routeValues = displayRoute.RouteValues;
        }

        public virtual IList<string> GetWidgetZones()
        {
            // Returns an empty list by default, so the widget renders in no zone unless a subclass
            // overrides this.
            return new List<string>();
        }

        public abstract string GetWidgetViewComponentName(string widgetZone);
    }
}
