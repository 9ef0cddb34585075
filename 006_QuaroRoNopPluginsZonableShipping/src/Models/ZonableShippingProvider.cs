/*
 * A named shipping provider with an IsActive flag, and the root of the zonable shipping model.
 * Weights, zones, zone regions and zone-weight prices each point back to it through
 * ShippingProviderId, and the four collections here are the provider's side of those links. The
 * collections are virtual and are created on demand, so a newly built provider can be filled
 * without null checks.
 */
using QuaroRo.Nop.Core.Domains;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Models
{
    public class ZonableShippingProvider : QuaroRoBaseEntity
    {
        private ICollection<ZonableShippingWeight> _weights;
        private ICollection<ZonableShippingZone> _zones;
        private ICollection<ZonableShippingZoneRegion> _zoneRegions;
        private ICollection<ZonableShippingZoneWeightPrice> _prices;

        public ZonableShippingProvider() : base()
        {
        }

        /// <summary>
        /// The Required annotation marks Name as mandatory on the entity, apart from the NotEmpty
        /// rule that ShippingProviderValidator applies to the view model.
        /// </summary>
        [Required]
        public string Name { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// Each getter creates an empty List the first time it reads a null field, so reads never
        /// return null; assigning null only clears the field until the next read.
        /// </summary>
        public virtual ICollection<ZonableShippingWeight> Weights
        {
            get { return _weights ?? (_weights = new List<ZonableShippingWeight>()); }
            set { _weights = value; }
        }
        public virtual ICollection<ZonableShippingZone> Zones
        {
            get { return _zones ?? (_zones = new List<ZonableShippingZone>()); }
            set { _zones = value; }
        }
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
