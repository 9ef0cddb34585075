namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels
{
    /// <summary>
    /// A region posted for a zone: a country, and a province when ProvinceId is above zero.
    /// </summary>
    public class ZoneRegionViewModel
    {
        public int ZoneId { get; set; }

        public int CountryId { get; set; }

        public int ProvinceId { get; set; }
    }
}
