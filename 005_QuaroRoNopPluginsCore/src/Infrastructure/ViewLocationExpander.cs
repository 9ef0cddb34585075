/*
 * Makes Razor search three plugin template folders before its own default view locations.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Services.Catalog;
using Nop.Services.Localization;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Razor.Infrastructure;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Routing;
using QuaroRo.Nop.Core;
using QuaroRo.Nop.Plugins.Core.Infrastructure;


namespace QuaroRo.Nop.Plugins.Core.Infrastructure
{
    public class ViewLocationExpander : IViewLocationExpander
    {
        public ViewLocationExpander()
        {
        }

        public IEnumerable<string> ExpandViewLocations(ViewLocationExpanderContext context,
            IEnumerable<string> viewLocations)
        {
            // The order matters because Razor uses the first location where the view exists: admin
            // templates come first, then the Cputp templates, then the core templates.
            var locations = new string[3];

            locations[0] = PluginConstants.NopAdminTemplateLocation;
            locations[1] = PluginConstants.CputpTemplateLocation;
            locations[2] = PluginConstants.CoreTemplateLocation;

            // The default locations follow, so views not found in the plugin folders still resolve
            // as usual.
            return locations.Concat(viewLocations);
        }

        /// <summary>
        /// No values are added, so the expanded list is the same for every request.
        /// </summary>
        public void PopulateValues(ViewLocationExpanderContext context)
        {
        }
    }
}
