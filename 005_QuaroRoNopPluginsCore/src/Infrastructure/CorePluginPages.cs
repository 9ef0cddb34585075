/*
 * Supplies the admin route for the core plugin's configuration page and has no display widget
 * page.
 */
using QuaroRo.Nop.Core;
using QuaroRo.Nop.Core.Domains;
using QuaroRo.Nop.Core.Interfaces;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using Microsoft.AspNetCore.Routing;

namespace QuaroRo.Nop.Plugins.Core.Infrastructure
{
    public class CorePluginPages : IPluginPagesService
    {

        public PageRoute GetConfigurationPage()
        {
            var page = new PageRoute();
            page.ControllerName = "CorePluginConfiguration";
            page.ActionName = "Configuration";
            var dict = new RouteValueDictionary();
            // The Area route value sends the link to the admin area's controller instead of a
            // public one.
            dict.Add("Area", PluginConstants.ADMIN_AREA);
            page.RouteValues = dict;

            return page;
        }

        /// <summary>
        /// Callers asking for a widget page always get NotSupportedException.
        /// </summary>
        public PageRoute GetDisplayWidgetPage()
        {
            throw new System.NotSupportedException();
        }
    }
}
