using System.Collections.Generic;
using QuaroRo.Plugins.ZonableShipping.Models;

namespace QuaroRo.Plugins.ZonableShipping.Services
{
    public interface IRegionFilteringService
    {
        /// <summary>
        /// Takes all the supported zones for a provider, and filters the ones for a 
        /// specific country identified in the deliveryRequest,
        /// then tries to match for zips or states
        /// there is a priority when multiple records matches the data
        /// ZIP > State > Country
        /// This function search zip, state and country on all the records,
        /// create a new list with a priority included
        /// </summary>
        List<PrioritizedZoneRegion> SearchRegion(List<ZoneRegion> source, DeliveryRequest deliveryRequest);
    }
}
