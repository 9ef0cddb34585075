// Stand-in for the host (Nop.*): IWebHelper over the current request, or the current store's URL outside a request.
using Microsoft.AspNetCore.Http;

namespace Nop.Core
{
    /// <summary>
    /// Represents a web helper
    /// </summary>
    public partial class WebHelper : IWebHelper
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IStoreContext _storeContext;

        public WebHelper(IHttpContextAccessor httpContextAccessor, IStoreContext storeContext)
        {
            _httpContextAccessor = httpContextAccessor;
            _storeContext = storeContext;
        }

        public virtual string GetStoreLocation(bool? useSsl = null)
        {
            var request = _httpContextAccessor.HttpContext?.Request;
            if (request == null)
            {
                var url = _storeContext.CurrentStore.Url;
                return url.EndsWith("/") ? url : url + "/";
            }

            var scheme = useSsl.HasValue ? (useSsl.Value ? "https" : "http") : request.Scheme;
            return $"{scheme}://{request.Host}{request.PathBase}/";
        }
    }
}
