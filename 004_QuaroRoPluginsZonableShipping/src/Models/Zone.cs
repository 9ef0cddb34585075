/*
 * Models a provider's shipping zone, holding percentage, threshold and minimum-subtotal decimals,
 * and refers to its delivery dates and provider by Identity rather than by object.
 */
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.ZonableShipping.Models
{
    public class Zone : Item
    {
        public string Name { get; set; }
        public decimal PercentageOfOrderPrice { get; set; }
        public decimal FreeShippingTreshhold { get; set; }
        public decimal MinimumOrderSubtotal { get; set; }
        public Identity DeliveryDatesId { get; set; }
        public Identity ShippingProviderId { get; set; }
        /// <summary>
        /// Declared as short, so values range from -32768 to 32767.
        /// </summary>
        public short DisplayOrder { get; set; }
    }
}
