// Stand-in for the host (Nop.*): IStaticCacheManager over the ASP.NET Core memory cache.
using System;
using Microsoft.Extensions.Caching.Memory;

namespace Nop.Core.Caching
{
    /// <summary>
    /// Represents a memory cache manager
    /// </summary>
    public partial class MemoryCacheManager : IStaticCacheManager
    {
        private const int DefaultCacheTime = 60;

        private readonly IMemoryCache _memoryCache;

        public MemoryCacheManager(IMemoryCache memoryCache)
        {
            _memoryCache = memoryCache;
        }

        public virtual T Get<T>(string key, Func<T> acquire, int? cacheTime = null)
        {
            if (_memoryCache.TryGetValue(key, out var value))
                return (T)value;

            var result = acquire();
            if ((cacheTime ?? DefaultCacheTime) > 0)
                Set(key, result, cacheTime ?? DefaultCacheTime);

            return result;
        }

        public virtual void Set(string key, object data, int cacheTime)
        {
            if (data == null)
                return;

            _memoryCache.Set(key, data, TimeSpan.FromMinutes(cacheTime));
        }
    }
}
