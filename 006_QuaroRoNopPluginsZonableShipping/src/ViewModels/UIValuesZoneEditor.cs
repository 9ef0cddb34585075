/*
 * Adds region URL strings and country, province and zip labels to the shared strings; despite
 * their verb names, GetZoneRegions, AddZoneRegion and RemoveZoneRegion hold strings, not
 * behaviour.
 */
namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels
{
	public class UIValuesZoneEditor : UIValuesCommon
	{
		public string GetUrlAvailableRegions { get; set; }
		public string GetZoneRegions { get; set; }
		public string AddZoneRegion { get; set; }
		public string RemoveZoneRegion { get; set; }
		public string LabelCountry { get; set; }
		public string LabelProvince { get; set; }
		public string LabelZip { get; set; }
	}
}
