/*
 * Declares storage access for shipping zones, which are listed per shipping provider and fetched,
 * updated or deleted singly.
 */
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Models;
using System.Collections.Generic;

namespace QuaroRo.Plugins.ZonableShipping.Interfaces.Repositories
{
    public interface IZoneRepository
    {
        List<Zone> GetZones(Identity shippingProviderId);

        Zone GetZone(Identity id);
        /// <summary>
        /// Name lookup also takes the provider id, so it is scoped to one provider.
        /// </summary>
        Zone GetZoneByName(Identity shippingProviderId, string zoneName);
        void AddZone(Zone zone);
        void UpdateZone(Zone zone);
        void DeleteZone(Identity zoneId);
    }
}
