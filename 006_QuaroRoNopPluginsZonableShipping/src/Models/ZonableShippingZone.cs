/*
 * A zone within one provider. It holds the zone's order-level values: a percentage of order price,
 * a free shipping threshold, a minimum order subtotal and a link to a delivery dates entry.
 * ZoneRegions place countries, provinces and zip codes into the zone, and Prices give an amount
 * for each weight step. Both collections are created empty on first read, the same way as in
 * ZonableShippingProvider.
 */
using QuaroRo.Nop.Core.Domains;
using System.Collections.Generic;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Models
{
    public class ZonableShippingZone : QuaroRoBaseEntity
    {
        private ICollection<ZonableShippingZoneRegion> _zoneRegions;
        private ICollection<ZonableShippingZoneWeightPrice> _prices;

        public ZonableShippingZone() : base()
        {
        }

        public string Name { get; set; }
        public decimal PercentageOfOrderPrice { get; set; }
        /// <summary>
        /// ZoneViewModel exposes this value as FreeDeliveryThreshold, so the names differ when
        /// copying between entity and view model.
        /// </summary>
        public decimal FreeShippingTreshhold { get; set; }
        public decimal MinimumOrderSubtotal { get; set; }
        public int DeliveryDatesId { get; set; }
        public int ShippingProviderId { get; set; }

        public virtual ZonableShippingProvider ShippingProvider { get; set; }
        public virtual ZonableShippingDeliveryDates DeliveryDates { get; set; }
        public virtual ICollection<ZonableShippingZoneRegion> ZoneRegions
        {
            get { return _zoneRegions ?? (_zoneRegions = new List<ZonableShippingZoneRegion>()); }
            set { _zoneRegions = value; }
        }
        public virtual ICollection<ZonableShippingZoneWeightPrice> Prices
        {
            get { return _prices ?? (_prices = new List<ZonableShippingZoneWeightPrice>()); }
            set { _prices = value; }
        }
    }
}
