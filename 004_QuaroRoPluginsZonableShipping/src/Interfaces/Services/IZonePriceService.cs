/*
 * Declares reading of zone weight prices per shipping provider or by id, and their batch update.
 */
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Models;
using System.Collections.Generic;
namespace QuaroRo.Plugins.ZonableShipping.Interfaces.Services
{
    public interface IZonePriceService
    {
        OperationContentResult<List<ZoneWeightPrice>> GetZoneWeightPrices(Identity shippingProviderId);
        OperationContentResult<ZoneWeightPrice> GetZoneWeightPrice(Identity id);
        /// <summary>
        /// One call carries every listed zone price for a single provider weight.
        /// </summary>
        OperationResult UpdateZoneWeightPrices(Identity shippingProviderId, Identity weightId, List<UpdateZonePrice> prices);
    }
}
