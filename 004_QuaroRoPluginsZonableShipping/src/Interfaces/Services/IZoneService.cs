/*
 * Service counterpart of the zone repository operations that wraps results in
 * OperationContentResult or OperationResult instead of returning bare values, and omits lookup by
 * name.
 */
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Models;
using System.Collections.Generic;
namespace QuaroRo.Plugins.ZonableShipping.Interfaces.Services
{
    public interface IZoneService
    {
        OperationContentResult<List<Zone>> GetZones(Identity shippingProviderId);
        OperationContentResult<Zone> GetZone(Identity id);
        OperationResult AddZone(Zone zone);
        OperationResult UpdateZone(Zone zone);
        OperationResult DeleteZone(Identity zoneId);
    }
}
