/*
 * Sets up a themeable Razor view engine whose view, master and partial lookups search only the
 * plugin's own folders, so views shipped with the plugin resolve by name.
 */
using Nop.Web.Framework.Themes;
using System.Web.Mvc;

namespace QuaroRo.Nop.Plugins.Core.Infrastructure
{
    public class CoreViewEngine : ThemeableRazorViewEngine
    {
        public CoreViewEngine()
        {
            // {0} is the view name and {1} the controller name; the first pattern ignores the
            // controller, so the default theme folder is tried before the controller-specific
            // folder.
            ViewLocationFormats = new[]
            {
                "~/Plugins/Core.Shipping.FedEx/Themes/Default/Views/{0}.cshtml",
                "~/Plugins/BrimeRia.Core.Shipping.FedEx/{1}/Views/{0}.cshtml"
            };
            MasterLocationFormats = new[]
            {
                "~/Plugins/Core.Shipping.FedEx/Themes/Default/Views/{0}.cshtml",
                "~/Plugins/BrimeRia.Core.Shipping.FedEx/{1}/Views/{0}.cshtml"
            };
            PartialViewLocationFormats = new[]
            {
                "~/Plugins/Core.Shipping.FedEx/Themes/Default/Views/{0}.cshtml",
                "~/Plugins/BrimeRia.Core.Shipping.FedEx/{1}/Views/{0}.cshtml"
            };
            MasterLocationFormats = new[]
            {
                "~/Plugins/Core.Shipping.FedEx/Themes/Default/Views/{0}.cshtml",
                "~/Plugins/BrimeRia.Core.Shipping.FedEx/{1}/Views/{0}.cshtml"
            };
        }
    }
}
