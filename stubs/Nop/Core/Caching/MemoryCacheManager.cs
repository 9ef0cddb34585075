// Stand-in for the host (Nop.*): IStaticCacheManager over the ASP.NET Core memory cache.
using System;
using System.Collections.Concurrent;
using System.Linq;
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
        private static readonly ConcurrentDictionary<string, bool> _allKeys = new ConcurrentDictionary<string, bool>();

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

            _allKeys.TryAdd(key, true);
            _memoryCache.Set(key, data, TimeSpan.FromMinutes(cacheTime));
        }

        public virtual void Remove(string key)
        {
            _memoryCache.Remove(key);
            _allKeys.TryRemove(key, out _);
        }

        public virtual void RemoveByPrefix(string prefix)
        {
            foreach (var key in _allKeys.Keys.Where(k => k.StartsWith(prefix, StringComparison.InvariantCultureIgnoreCase)).ToList())
                Remove(key);
        }
    }
}
