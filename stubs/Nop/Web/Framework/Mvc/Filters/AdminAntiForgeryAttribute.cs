// Stand-in for the host (Nop.*): checks the antiforgery token of admin POST requests.
using System.Threading.Tasks;
using Microsoft.AspNetCore.Antiforgery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Nop.Web.Framework.Mvc.Filters
{
    /// <summary>
    /// Represents a filter attribute that enables anti-forgery feature for the admin area
    /// </summary>
    public sealed class AdminAntiForgeryAttribute : TypeFilterAttribute
    {
        public AdminAntiForgeryAttribute(bool ignore = false) : base(typeof(AdminAntiForgeryFilter))
        {
            Arguments = new object[] { ignore };
        }

        private class AdminAntiForgeryFilter : IAsyncAuthorizationFilter
        {
            private readonly bool _ignoreFilter;
            private readonly IAntiforgery _antiforgery;

            public AdminAntiForgeryFilter(bool ignoreFilter, IAntiforgery antiforgery)
            {
                _ignoreFilter = ignoreFilter;
                _antiforgery = antiforgery;
            }

            public async Task OnAuthorizationAsync(AuthorizationFilterContext filterContext)
            {
                var method = filterContext.HttpContext.Request.Method;
                // Unlike this stub, nopCommerce also skips the check when antiforgery protection
                // for the admin area is turned off in its security settings.
                if (_ignoreFilter || HttpMethods.IsGet(method) || HttpMethods.IsHead(method) || HttpMethods.IsOptions(method) || HttpMethods.IsTrace(method))
                    return;

                if (!await _antiforgery.IsRequestValidAsync(filterContext.HttpContext))
                    filterContext.Result = new AntiforgeryValidationFailedResult();
            }
        }
    }
}
