using System;
using QuaroRo.Nop.Core.Domains;
using QuaroRo.Nop.Core.Interfaces;
using Microsoft.AspNetCore.Routing;
using Nop.Web.Framework;

namespace QuaroRo.Nop.Plugins.ResourceTranslator.Infrastructure
{
    /// <summary>
    /// The translator's own page: the translator screen is also its configuration page.
    /// </summary>
    /// <inheritdoc cref="IPluginPagesService" />
    public class ResourceTranslatorPluginPages : IPluginPagesService
    {
        /// <summary>
        /// Gets the route of the translator screen.
        /// </summary>
        public PageRoute GetConfigurationPage()
        {
            var routeInfo = new PageRoute();

            routeInfo.ControllerName = "ResourceTranslator";
            routeInfo.ActionName = "Index";
            routeInfo.RouteValues = new RouteValueDictionary()
            {
                {"area", AreaNames.Admin }
            };

            return routeInfo;
        }

        /// <summary>
        /// This plugin has no display widget; callers get NotSupportedException.
        /// </summary>
        public PageRoute GetDisplayWidgetPage()
        {
            throw new NotSupportedException();
        }
    }
}
