/*
 * Declares a store contract for Weight records; reads take a shipping provider Identity, while
 * delete takes the weight's own Identity.
 */
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Models;
using System.Collections.Generic;

namespace QuaroRo.Plugins.ZonableShipping.Interfaces.Repositories
{
    public interface IWeightsRepository
    {
        List<Weight> GetWeights(Identity shippingProviderId);
        Weight GetWeight(Identity shippingProviderId);
        /// <summary>
        /// Selects one Weight by provider and the decimal upper bound passed as to.
        /// </summary>
        Weight GetWeightByUpperLimit(Identity shippingProviderId, decimal to);
        void AddWeight(Weight weight);
        void UpdateWeight(Weight weight);
        void DeleteWeight(Identity weightId);
    }
}
