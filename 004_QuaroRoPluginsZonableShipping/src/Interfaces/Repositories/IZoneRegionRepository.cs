/*
 * Declares a store contract for ZoneRegion records: single add, delete and read by Identity, plus
 * lists keyed by provider, country, zone, or provider and country.
 */
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Models;
using System.Collections.Generic;

namespace QuaroRo.Plugins.ZonableShipping.Interfaces.Repositories
{
    public interface IZoneRegionRepository
    {
        void AddZoneRegion(ZoneRegion zoneCountry);
        void DeleteZoneRegion(Identity zoneRegionId);
        ZoneRegion GetZoneRegion(Identity zoneRegionId);
        List<ZoneRegion> GetZoneRegionsByProvider(Identity shippingProviderId);
        List<ZoneRegion> GetZoneRegionsByCountry(Identity countryId);
        List<ZoneRegion> GetZoneRegions(Identity zoneId);
        /// <summary>
        /// Filters by provider and country together, where the other lists take one key.
        /// </summary>
        List<ZoneRegion> GetZoneRegionsForProvider(Identity shippingProviderId, Identity countryId);
    }
}
