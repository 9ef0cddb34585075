/*
 * Declares a store contract for ShippingProvider records, with add and update taking the whole
 * object, and read and delete taking an Identity.
 */
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Models;
using System.Collections.Generic;

namespace QuaroRo.Plugins.ZonableShipping.Interfaces.Repositories
{
    public interface IShippingProviderRepository
    {
        List<ShippingProvider> GetShippingProviders();
        /// <summary>
        /// A separate list read from GetShippingProviders; which providers count as active is left
        /// to the implementing class.
        /// </summary>
        List<ShippingProvider> GetActiveShippingProviders();
        ShippingProvider GetShippingProvider(Identity shippingProviderId);
        void AddShippingProvider(ShippingProvider shippingProvider);
        void UpdateShippingProvider(ShippingProvider shippingProvider);
        void DeleteShippingProvider(Identity shippingProviderId);
    }
}
