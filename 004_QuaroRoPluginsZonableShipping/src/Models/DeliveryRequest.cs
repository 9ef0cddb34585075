/*
 * Bundles a delivery request's destination (country, province, zip code) with its decimal weight
 * and order subtotal.
 */
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.ZonableShipping.Models
{
    public class DeliveryRequest
    {
        public Identity CountryId { get; set; }
        public Identity ProvinceId { get; set; }
        public string ZipCode { get; set; }
        public decimal Weight { get; set; }
        public decimal OrderSubTotal { get; set; }
    }
}
