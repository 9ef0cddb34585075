/*
 * Narrows zone regions by country. A request without a country gets every region that has no
 * country. Otherwise at most one region is returned: the first whose country is unset or equals
 * the request's.
 */
using QuaroRo.Plugins.ZonableShipping.Models;
using System.Collections.Generic;
using System.Linq;

namespace QuaroRo.Plugins.ZonableShipping.Services
{
    public class ProvinceSearchRegion : IRegionMatch
    {
        public List<ZoneRegion> Search(List<ZoneRegion> source, DeliveryRequest deliveryRequest)
        {
            if (deliveryRequest.CountryId == null)
            {
                return source.Where(x => x.CountryId == null).ToList();
            }

            List<ZoneRegion> zoneRegions = new();

            foreach (ZoneRegion zone in source)
            {
                if (zone.CountryId == null || zone.CountryId == deliveryRequest.CountryId)
                {
                    zoneRegions.Add(zone);
                    // Stops at the first match, so later matching regions are never returned and
                    // list order decides which region wins.
                    break;
                }
            }

            return zoneRegions;
        }
    }
}
