// Stand-in for the host (Nop.*): the process-wide cache.
using System;

namespace Nop.Core.Caching
{
    /// <summary>
    /// Represents a manager for caching between HTTP requests (long term caching)
    /// </summary>
    public interface IStaticCacheManager
    {
        /// <summary>
        /// Gets a cached item; when it is not there, loads it with acquire and caches it
        /// </summary>
        /// <param name="cacheTime">Cache time in minutes; null for the default (60)</param>
        T Get<T>(string key, Func<T> acquire, int? cacheTime = null);

        /// <summary>
        /// Adds the specified key and object to the cache
        /// </summary>
        /// <param name="cacheTime">Cache time in minutes</param>
        void Set(string key, object data, int cacheTime);
    }
}
