/*
 * An entity that holds only a Name; zones refer to it through DeliveryDatesId and their
 * DeliveryDates navigation.
 */
using QuaroRo.Nop.Core.Domains;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Models
{
    public class ZonableShippingDeliveryDates : QuaroRoBaseEntity
    {
        public ZonableShippingDeliveryDates() : base()
        {
        }

        public string Name { get; set; }
    }
}
