/*
 * Represents a named delivery dates entry, extending Item with only a Name string.
 */
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.ZonableShipping.Models
{
    public class DeliveryDates : Item
    {
        public string Name { get; set; }
    }

}
