// Stand-in for the host (Nop.*): lets only customers with the "AccessAdminPanel" permission into the admin area.
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Nop.Services.Security;

namespace Nop.Web.Framework.Mvc.Filters
{
    /// <summary>
    /// Represents a filter attribute that confirms access to the admin panel
    /// </summary>
    public sealed class AuthorizeAdminAttribute : TypeFilterAttribute
    {
        /// <summary>
        /// The permission that opens the admin area
        /// </summary>
        public const string AccessAdminPanel = "AccessAdminPanel";

        public AuthorizeAdminAttribute(bool ignore = false) : base(typeof(AuthorizeAdminFilter))
        {
            Arguments = new object[] { ignore };
        }

        private class AuthorizeAdminFilter : IAuthorizationFilter
        {
            private readonly bool _ignoreFilter;
            private readonly IPermissionService _permissionService;

            public AuthorizeAdminFilter(bool ignoreFilter, IPermissionService permissionService)
            {
                _ignoreFilter = ignoreFilter;
                _permissionService = permissionService;
            }

            public void OnAuthorization(AuthorizationFilterContext filterContext)
            {
                if (_ignoreFilter)
                    return;

                if (!_permissionService.Authorize(AccessAdminPanel))
                {
                    var request = filterContext.HttpContext.Request;
                    filterContext.Result = new RedirectToActionResult("AccessDenied", "Security",
                        new { area = AreaNames.Admin, pageUrl = $"{request.Path}{request.QueryString}" });
                }
            }
        }
    }
}
