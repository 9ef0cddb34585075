/*
 * Lists all stores, saves store limits for items that implement IStoreMapped, and loads the stores
 * available to an item.
 */
using QuaroRo.Plugins.Core.Models;

using System.Collections.Generic;

namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
    public interface IStoreService
    {
        IList<Store> GetAllStores();

        void SaveLimits<TItem>(TItem item) where TItem : Item, IStoreMapped;

        IList<Store> LoadStoresAvailableTo<TItem>(TItem item) where TItem : Item;
    }
}
