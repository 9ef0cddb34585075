/*
 * Records a weight entry with a decimal To value, linked to its shipping provider by Identity.
 */
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.ZonableShipping.Models
{
    public class Weight : Item
    {
        public decimal To { get; set; }

        public Identity ShippingProviderId { get; set; }
    }
}
