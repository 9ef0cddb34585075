/*
 * Exposes a single read-write CachedSettings value held by the cache implementation.
 */
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
	public interface ICacheService
	{
		CachedSettings CachedSettings { get; set; }
	}
}
