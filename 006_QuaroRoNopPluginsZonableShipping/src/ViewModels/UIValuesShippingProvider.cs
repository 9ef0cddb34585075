/*
 * Extends the shared strings with label texts and URL strings for zone, weight and price records.
 * Each member is an auto-property with no logic, so values remain null until assigned.
 */
namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels
{
	public class UIValuesShippingProvider : UIValuesCommon
	{
		public string GridNoZoneOrWeightMessage { get; set; }
		public string GetUrlProviderZones { get; set; }
		public string AddUrlProviderZone { get; set; }
		public string EditUrlProviderZone { get; set; }
		public string DeleteUrlProviderZone { get; set; }
		public string LabelMinimalOrderAmount { get; set; }
		public string LabelFreeDeliveryThreshold { get; set; }
		public string LabelPercentOfItemsTotal { get; set; }
		public string LabelPrice { get; set; }
		public string LabelRegions { get; set; }
		public string LabelDeliveryDates { get; set; }
		public string GetUrlProviderWeights { get; set; }
		public string AddUrlProviderWeight { get; set; }
		public string EditUrlProviderWeight { get; set; }
		public string DeleteUrlProviderWeight { get; set; }
		public string LabelWeight { get; set; }
		public string LabelWeightUpTo { get; set; }
		/// <summary>
		/// Prices get only a get URL and an edit URL here, while zones and weights each have get,
		/// add, edit and delete URLs.
		/// </summary>
		public string GetUrlProviderPrices { get; set; }
		public string EditUrlProviderPrice { get; set; }
	}
}
