/*
 * Pairs a shipping provider's name and its DeliveryDates entry with a decimal price as one
 * delivery result.
 */
namespace QuaroRo.Plugins.ZonableShipping.Models
{
    public class DeliveryResponse
    {
        public string ShippingProviderName { get; set; }

        public DeliveryDates DeliveryDates { get; set; }

        public decimal Price { get; set; }
    }
}
