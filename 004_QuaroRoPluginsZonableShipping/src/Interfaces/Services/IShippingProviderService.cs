/*
 * Declares service operations for shipping providers, with reads wrapped in OperationContentResult
 * and writes reported through OperationResult.
 */
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Models;
using System.Collections.Generic;
namespace QuaroRo.Plugins.ZonableShipping.Interfaces.Services
{
    public interface IShippingProviderService
    {
        OperationContentResult<List<ShippingProvider>> GetShippingProviders();
        /// <summary>
        /// Counterpart of GetShippingProviders that is meant to return only providers considered
        /// active, rather than every stored provider.
        /// </summary>
        OperationContentResult<List<ShippingProvider>> GetActiveShippingProviders();
        OperationContentResult<ShippingProvider> GetShippingProvider(Identity shippingProviderId);
        OperationResult AddShippingProvider(ShippingProvider shippingProvider);
        OperationResult UpdateShippingProvider(ShippingProvider shippingProvider);
        OperationResult DeleteShippingProvider(Identity shippingProviderId);
    }
}
