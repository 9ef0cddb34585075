/*
 * Read-write list of the stores an item is available to; IStoreService.SaveLimits requires it.
 */
using System.Collections.Generic;

namespace QuaroRo.Plugins.Core.Models
{
    public interface IStoreMapped
    {
        List<Store> AvailableToStores { get; set; }
    }
}
