/*
 * Declares a contract for ZoneWeightPrice records, listed per shipping provider and read singly by
 * Identity.
 */
using System.Collections.Generic;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Models;

namespace QuaroRo.Plugins.ZonableShipping.Interfaces.Repositories
{
    public interface IZonePriceRepository
    {
        List<ZoneWeightPrice> GetZoneWeightPrices(Identity shippingProviderId);
        ZoneWeightPrice GetZoneWeightPrice(Identity id);
        /// <summary>
        /// Applies a batch of UpdateZonePrice entries under one provider and weight pair.
        /// </summary>
        void UpdateZoneWeightPrice(Identity shippingProviderId, Identity weightId, List<UpdateZonePrice> prices);
    }
}
