/*
 * Declares operations on zone region records, which can be listed by zone, by shipping provider or
 * by country, fetched by id, added and deleted; no update is offered.
 */
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Models;
using System.Collections.Generic;
namespace QuaroRo.Plugins.ZonableShipping.Interfaces.Services
{
    public interface IZoneRegion
    {
        OperationContentResult<List<ZoneRegion>> GetZoneRegions(Identity zoneId);
        OperationContentResult<List<ZoneRegion>> GetZoneRegionsByProvider(Identity providerId);
        OperationContentResult<List<ZoneRegion>> GetZoneRegionsByCountry(Identity countryId);
        OperationContentResult<ZoneRegion> GetZoneRegion(Identity zoneRegionId);
        OperationResult AddZoneRegion(ZoneRegion zoneCountry);
        OperationResult DeleteZoneRegion(Identity zoneRegionId);
    }
}
