// Stand-in for the host (Nop.*): reads the stores.
using System.Collections.Generic;
using Nop.Core.Domain.Stores;

namespace Nop.Services.Stores
{
    /// <summary>
    /// Store service interface
    /// </summary>
    public partial interface IStoreService
    {
        IList<Store> GetAllStores(bool loadCacheableCopy = true);
    }
}
