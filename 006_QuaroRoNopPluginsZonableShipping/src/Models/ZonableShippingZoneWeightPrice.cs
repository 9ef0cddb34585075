/*
 * One price cell: the decimal Price for a particular zone and weight step of a provider, linked by
 * ZoneId, WeightId and ShippingProviderId, with a navigation property for each.
 */
using QuaroRo.Nop.Core.Domains;


namespace QuaroRo.Nop.Plugins.ZonableShipping.Models
{
    public class ZonableShippingZoneWeightPrice : QuaroRoBaseEntity
    {
        public ZonableShippingZoneWeightPrice() : base()
        {
        }

        public decimal Price { get; set; }
        public int ZoneId { get; set; }
        public int WeightId { get; set; }
        public int ShippingProviderId { get; set; }

        public virtual ZonableShippingZone Zone { get; set; }
        public virtual ZonableShippingWeight Weight { get; set; }
        public virtual ZonableShippingProvider ShippingProvider { get; set; }
    }
}
