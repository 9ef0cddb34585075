/*
 * Declares service operations for weight entries, which are listed per shipping provider but
 * fetched and deleted by their own id; every call reports through a result wrapper.
 */
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Models;
using System.Collections.Generic;
namespace QuaroRo.Plugins.ZonableShipping.Interfaces.Services
{
    public interface IWeightsService
    {
        OperationContentResult<List<Weight>> GetWeights(Identity shippingProviderId);
        OperationContentResult<Weight> GetWeight(Identity weightId);
        OperationResult AddWeights(Weight weight);
        OperationResult UpdateWeights(Weight weight);
        OperationResult DeleteWeight(Identity weightId);
    }
}
