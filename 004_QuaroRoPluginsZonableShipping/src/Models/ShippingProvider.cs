/*
 * Models a shipping provider as an Item that also implements IStoreMapped, holding its name,
 * active flag, zones and the stores it is available to.
 */
using QuaroRo.Plugins.Core.Models;
using System.Collections.Generic;

namespace QuaroRo.Plugins.ZonableShipping.Models
{
    public class ShippingProvider : Item, IStoreMapped
    {
        public ShippingProvider()
        {
            this.AvailableToStores = new List<Store>();
        }

        public string Name { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// The constructor does not set this list, so it stays null until assigned, unlike
        /// AvailableToStores.
        /// </summary>
        public List<Zone> Zones { get; set; }
        public List<Store> AvailableToStores { get; set; }
    }
}
