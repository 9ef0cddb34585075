using System;
using Microsoft.AspNetCore.Routing;

namespace QuaroRo.Nop.Core.Domains
{
    /// <summary>
    /// Identifies a page by MVC controller and action. RouteValues carries any extra values the
    /// route needs.
    /// </summary>
    public class PageRoute
    {
        /// <summary>
        /// Action Name
        /// </summary>
        public string ActionName { get; set; }

        /// <summary>
        /// Controller Name
        /// </summary>
        public string ControllerName { get; set; }

        /// <summary>
        /// Route Values
        /// </summary>
        public RouteValueDictionary RouteValues { get; set; }
    }
}
