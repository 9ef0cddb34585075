namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels
{
    /// <summary>
    /// Grid row for a zone region, with the country and province shown by name.
    /// </summary>
    public class ReadableZoneRegionViewModel
    {
        public int Id { get; set; }

        public string CountryName { get; set; }

        public string ProvinceName { get; set; }

        public string ZipPostalCode { get; set; }
    }
}
