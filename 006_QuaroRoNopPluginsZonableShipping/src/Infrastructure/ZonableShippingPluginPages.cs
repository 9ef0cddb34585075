/*
 * Supplies the admin-area route to the plugin's Configure action, keyed by the descriptor's system
 * name. There is no display-widget page.
 */
using Nop.Core;
using QuaroRo.Nop.Core.Domains;
using QuaroRo.Nop.Core.Interfaces;
using DelegateBinding;
using Microsoft.AspNetCore.Routing;
using Nop.Web.Framework;
using System;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure
{
    /// <summary>
    /// Represents plugin configuration
    /// </summary>
    /// <inheritdoc cref="IPluginPagesService" />
    public class ZonableShippingPluginPages : IPluginPagesService
    {
        public ZonableShippingPluginPages()
        {

        }

        /// <summary>
        /// Gets a configure controller
        /// </summary>
        /// <returns> a route of the configuration page</returns>
        public PageRoute GetConfigurationPage()
        {
            var routeInfo = new PageRoute();

            routeInfo.ControllerName = "ZonableShipping";
            routeInfo.ActionName = "Configure";
            var routeValues = new RouteValueDictionary()
            {
                {"area", AreaNames.Admin }
            };

            // The system name comes from the shared descriptor, so the route follows any change to
            // SystemName without edits here.
            routeValues.Add("pluginDescriptorSystemName", ShippingPluginDescriptor.Instance.SystemName);

            routeInfo.RouteValues = routeValues;

            return routeInfo;
        }

        public PageRoute GetDisplayWidgetPage()
        {
            // Any request for a widget page raises NotSupportedException, so callers must not ask
            // this plugin for one.
            throw new NotSupportedException();
        }
    }
}
