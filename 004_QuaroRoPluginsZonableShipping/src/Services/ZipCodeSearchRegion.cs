/*
 * Narrows zone regions by delivery zip code, checking each region's comma-separated pattern list
 * with ContainsZip. A request without a zip gets every region with no pattern list. Otherwise the
 * result holds at most the first region whose patterns are unset or match the zip. Patterns are a
 * lone "*", a numeric "from-to" range, a "prefix*" or a "*suffix".
 */
using QuaroRo.Plugins.ZonableShipping.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaroRo.Plugins.ZonableShipping.Services
{
    public class ZipCodeSearchRegion : IRegionMatch
    {
        public List<ZoneRegion> Search(List<ZoneRegion> source, DeliveryRequest deliveryRequest)
        {
            if(deliveryRequest.ZipCode == null) 
            {
                return source.Where(x => x.AllowedZipCodes == null).ToList();
            }

            List<ZoneRegion> zoneRegions = new();

            foreach (ZoneRegion zone in source)
            {
                if (zone.AllowedZipCodes == null || ContainsZip(zone.AllowedZipCodes, deliveryRequest.ZipCode))
                {
                    zoneRegions.Add(zone);
                    // Only the first matching region in source order is kept; the loop ends here.
                    break;
                }
            }

            return zoneRegions;
        }

        private bool ContainsZip(string zip, string deliveryZip)
        {
            // Criteria are not trimmed, so in "12, 34" the second criterion keeps its leading
            // space and is compared as such.
            string[] zipCriterias = zip.Split(',');

            // Criteria are tried in order and the first match returns true. A criterion containing
            // "-" is always treated as a range, even if it also starts or ends with "*".
            foreach (string criteria in zipCriterias)
            {
                // current region has *
                if(criteria == "*")
                {
                    return true;
                } else if(criteria.Contains("-"))
                { // region has from and to zipcode

                    // For example, "100-199" splits into "100" and "199", and a delivery zip of
                    // "150" falls inside. int.Parse throws if a bound is not a number.
                    string[] zipcodeRange = criteria.Split(new char[] { '*', '-' });
                    int zipFrom = int.Parse(zipcodeRange[0]);
                    int zipTo = int.Parse(zipcodeRange[1]);
                    
                    // A delivery zip that does not parse as an integer never matches a range but
                    // can still match a later prefix or suffix criterion.
                    if(int.TryParse(deliveryZip, out int zipToCheck) && zipFrom <= zipToCheck && zipToCheck <= zipTo)
                    {
                        return true;
                    }
                } else if(criteria.EndsWith("*"))
                { // region has zip prefix followed by *
                    // Everything before the * is compared. For example, "12*" matches codes
                    // starting with "12".
                    string zipCode = criteria.Substring(0, criteria.Length - 1);

                    if (deliveryZip.StartsWith(zipCode))
                    {
                        return true;
                    }
                } else if(criteria.StartsWith("*"))
                { // region has * followed by zip suffix
                    // Everything after the * is compared. For example, "*45" matches codes
                    // ending in "45".
                    string zipCode = criteria.Substring(1);

                    if (deliveryZip.EndsWith(zipCode))
                    {
                        return true;
                    }
                }
            }

            // Reached when no criterion matched, including when the list holds only criteria of
            // none of the four forms.
            return false;
        }
    }
}
