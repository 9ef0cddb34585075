/*
 * Holds one price entry as an Item, tying a decimal price to a zone, a weight entry and a shipping
 * provider through Identity values, with plain get/set properties.
 */
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.ZonableShipping.Models
{
    public class ZoneWeightPrice : Item
    {
        /// <summary>
        /// The setter accepts any decimal, including zero or a negative amount, without checking.
        /// </summary>
        private decimal _Price;
        private Identity _ZoneId;
        private Identity _WeightId;
        private Identity _ShippingProviderId;

        public ZoneWeightPrice() { }
        public decimal Price
        {

            get => _Price;
            set => _Price = value;
        }

        public Identity ZoneId
        {
            get => _ZoneId;
            set => _ZoneId = value;
        }

        public Identity WeightId
        {
            get => _WeightId;
            set => _WeightId = value;
        }

        public Identity ShippingProviderId
        {
            get => _ShippingProviderId;
            set => _ShippingProviderId = value;
        }
    }
}
