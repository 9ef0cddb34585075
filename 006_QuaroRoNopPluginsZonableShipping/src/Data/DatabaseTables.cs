/*
 * Holds the table names for the plugin's providers, delivery dates, weights, zones, zone regions
 * and zone weight prices, which entity mappings such as the delivery-dates map reference.
 */
namespace QuaroRo.Nop.Plugins.ZonableShipping.Data
{
    public class DatabaseTables
    {
        /// <summary>
        /// Internal, so these names are visible only within this assembly even though the class is
        /// public.
        /// </summary>
        internal const string ProviderTable = "CL_ZonableShipping_Provider";
        internal const string DeliveryDatesTable = "CL_ZonableShipping_DeliveryDates";
        internal const string WeightTable = "CL_ZonableShipping_Weight";
        internal const string ZoneTable = "CL_ZonableShipping_Zone";
        internal const string ZoneRegionTable = "CL_ZonableShipping_ZoneRegion";
        internal const string ZoneWeightPriceTable = "CL_ZonableShipping_ZoneWeightPrice";
    }
}
