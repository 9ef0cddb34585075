/*
 * Adds string properties named as get, add, edit and delete URLs for two record sets to the shared
 * strings. It has no logic, so anything left unset stays null.
 */
namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels
{
	public class UIValuesConfiguration : UIValuesCommon
	{
		public string GetUrlDeliveryDates { get; set; }
		public string AddUrlDeliveryDates { get; set; }
		public string EditUrlDeliveryDates { get; set; }
		public string DeleteUrlDeliveryDates { get; set; }
		public string GetUrlShippingProvider { get; set; }
		public string AddUrlShippingProvider { get; set; }
		public string EditUrlShippingProvider { get; set; }
		public string DeleteUrlShippingProvider { get; set; }
	}
}
