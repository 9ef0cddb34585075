// Stand-in for the host (Nop.*): IStoreService over the Store table (named apart from the adapter's StoreService).
using System.Collections.Generic;
using System.Linq;
using Nop.Core.Data;
using Nop.Core.Domain.Stores;

namespace Nop.Services.Stores
{
    /// <summary>
    /// Store service
    /// </summary>
    public partial class NopStoreService : IStoreService
    {
        private readonly IRepository<Store> _storeRepository;

        public NopStoreService(IRepository<Store> storeRepository)
        {
            _storeRepository = storeRepository;
        }

        /// <param name="loadCacheableCopy">Kept for the callers; every read goes to the table here</param>
        public virtual IList<Store> GetAllStores(bool loadCacheableCopy = true)
        {
            return _storeRepository.Table.OrderBy(s => s.DisplayOrder).ThenBy(s => s.Id).ToList();
        }
    }
}
