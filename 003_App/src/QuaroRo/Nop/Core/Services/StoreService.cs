using System.Collections.Generic;
using System.Linq;
using QuaroRo.Plugins.Core.Base;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using QuaroRo.Plugins.Core.Models;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Data;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Stores;
using Nop.Services.Events;
using Store = QuaroRo.Plugins.Core.Models.Store;

namespace QuaroRo.Nop.Core.Services
{
    /// <summary>
    /// Maps the host's stores to framework stores and keeps the store limits of an item as store
    /// mappings. An item with no mapping is available to all stores.
    /// </summary>
    public class StoreService : QuaroRo.Plugins.Core.Interfaces.Platform.IStoreService
    {
        private readonly global::Nop.Services.Stores.IStoreService _nopStoreService;
        private readonly IRepository<StoreMapping> _storeMappingRepository;
        private readonly IIdentityConvertor<int> _identityConvertor;
        private readonly IBasePluginDescriptor _pluginDescriptor;

        public StoreService(global::Nop.Services.Stores.IStoreService nopStoreService, IRepository<StoreMapping> storeMappingRepository, IStaticCacheManager cacheManager, IIdentityConvertor<int> identityConvertor, CatalogSettings catalogSettings, IEventPublisher eventPublisher, IStoreContext storeContext, IBasePluginDescriptor pluginDescriptor)
        {
            _nopStoreService = nopStoreService;
            _storeMappingRepository = storeMappingRepository;
            _identityConvertor = identityConvertor;
            _pluginDescriptor = pluginDescriptor;
        }

        public IList<Store> GetAllStores()
        {
            return _nopStoreService.GetAllStores()
                .Select(s => new Store
                {
                    Id = _identityConvertor.ToIdentity(s.Id),
                    Name = s.Name
                })
                .ToList();
        }

        /// <summary>
        /// Keeps one mapping per store in AvailableToStores and removes the others; an empty list
        /// removes them all, which makes the item available to all stores.
        /// </summary>
        public void SaveLimits<TItem>(TItem item) where TItem : Item, IStoreMapped
        {
            var entityName = GetEntityName<TItem>();
            var entityId = _identityConvertor.FromIdentity(item.Id);
            var storeIds = (item.AvailableToStores ?? new List<Store>()).Select(s => _identityConvertor.FromIdentity(s.Id)).ToList();
            var mappings = GetMappings(entityName, entityId);

            _storeMappingRepository.Delete(mappings.Where(m => !storeIds.Contains(m.StoreId)).ToList());
            _storeMappingRepository.Insert(storeIds.Distinct()
                .Where(id => mappings.All(m => m.StoreId != id))
                .Select(id => new StoreMapping { EntityName = entityName, EntityId = entityId, StoreId = id })
                .ToList());
        }

        public IList<Store> LoadStoresAvailableTo<TItem>(TItem item) where TItem : Item
        {
            var storeIds = GetMappings(GetEntityName<TItem>(), _identityConvertor.FromIdentity(item.Id)).Select(m => m.StoreId).ToList();
            var stores = GetAllStores();
            if (storeIds.Count == 0)
            {
                return stores;
            }

            return stores.Where(s => storeIds.Contains(_identityConvertor.FromIdentity(s.Id))).ToList();
        }

        private List<StoreMapping> GetMappings(string entityName, int entityId)
        {
            return _storeMappingRepository.Table
                .Where(m => m.EntityName == entityName && m.EntityId == entityId)
                .ToList();
        }

        /// <summary>
        /// The plugin's system name and the item type, so two plugins' items never share mappings.
        /// </summary>
        private string GetEntityName<TItem>()
        {
            return $"{_pluginDescriptor.SystemName}.{typeof(TItem).Name}";
        }
    }
}
