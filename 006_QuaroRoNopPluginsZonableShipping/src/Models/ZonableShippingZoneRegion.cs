/*
 * Places a country, optionally narrowed to a province, into one zone of a provider. ProvinceId is
 * null when no province is set, and AllowedZipCodes is kept as a single string.
 */
using QuaroRo.Nop.Core.Domains;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Models
{
    public class ZonableShippingZoneRegion : QuaroRoBaseEntity
    {
        public ZonableShippingZoneRegion() : base()
        {
        }

        public int ShippingProviderId { get; set; }
        public int ZoneId { get; set; }
        public int CountryId { get; set; }
        public int? ProvinceId { get; set; }
        public string AllowedZipCodes { get; set; }

        public virtual ZonableShippingZone Zone { get; set; }
        public virtual ZonableShippingProvider ShippingProvider { get; set; }
    }
}
