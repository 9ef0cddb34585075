/*
 * Carries a zone's Identity and a new decimal price for a zone price update.
 */
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.ZonableShipping.Models
{
    public class UpdateZonePrice
    {
        public Identity ZoneId { get; set; }
        public decimal Price { get; set; }
    }
}
