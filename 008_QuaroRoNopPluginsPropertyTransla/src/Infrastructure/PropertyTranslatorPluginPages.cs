using QuaroRo.Nop.Core.Domains;
using QuaroRo.Nop.Core.Interfaces;
using Microsoft.AspNetCore.Routing;
using Nop.Web.Framework;
using System;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.Infrastructure
{
    /// <summary>
    /// Represents the pages of the property translator plugin
    /// </summary>
    public class PropertyTranslatorPluginPages : IPluginPagesService
    {
        /// <summary>
        /// Gets the translator's start page
        /// </summary>
        public PageRoute GetConfigurationPage()
        {
            var routeInfo = new PageRoute();

            routeInfo.ControllerName = "PropertyTranslator";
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
