/*
 * A flat display row for a zone. Every value except Id is a string, so amounts, delivery dates and
 * regions arrive as text ready to show.
 */
namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels
{
    public class ZoneShortViewModel
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string FreeDeliveryThreshold { get; set; }

        public string MinimumOrderSubtotal { get; set; }

        public string PercentageOfOrderPrice { get; set; }

        public string DeliveryDates { get; set; }

        public string Regions { get; set; }

        public string Key { get; set; }
    }
}
