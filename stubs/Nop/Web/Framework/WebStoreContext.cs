// Stand-in for the host (Nop.*): IStoreContext; the current store is the one whose URL matches the request host, else the first.
using System;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Nop.Core;
using Nop.Core.Domain.Stores;
using Nop.Services.Stores;

namespace Nop.Web.Framework
{
    /// <summary>
    /// Store context for web application
    /// </summary>
    public partial class WebStoreContext : IStoreContext
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IStoreService _storeService;

        private Store _cachedStore;

        public WebStoreContext(IHttpContextAccessor httpContextAccessor, IStoreService storeService)
        {
            _httpContextAccessor = httpContextAccessor;
            _storeService = storeService;
        }

        public virtual Store CurrentStore
        {
            get
            {
                if (_cachedStore != null)
                    return _cachedStore;

                var stores = _storeService.GetAllStores();
                var host = _httpContextAccessor.HttpContext?.Request.Host.Value;
                _cachedStore = stores.FirstOrDefault(store => host != null
                        && Uri.TryCreate(store.Url, UriKind.Absolute, out var url) && string.Equals(url.Authority, host, StringComparison.InvariantCultureIgnoreCase))
                    ?? stores.FirstOrDefault();

                return _cachedStore;
            }
        }

        /// <summary>
        /// Gets the store whose settings the admin area edits: 0 (all stores) while there is one store, else the current one
        /// </summary>
        public virtual int ActiveStoreScopeConfiguration => _storeService.GetAllStores().Count < 2 ? 0 : CurrentStore.Id;
    }
}
