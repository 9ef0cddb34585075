/*
 * A weight step that belongs to one provider through ShippingProviderId;
 * ZonableShippingZoneWeightPrice rows refer to it by WeightId to give each zone its price.
 */
using QuaroRo.Nop.Core.Domains;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Models
{
    public class ZonableShippingWeight : QuaroRoBaseEntity
    {
        public ZonableShippingWeight() : base()
        {
        }

        public decimal To { get; set; }
        public int ShippingProviderId { get; set; }

        public virtual ZonableShippingProvider ShippingProvider { get; set; }
    }
}
