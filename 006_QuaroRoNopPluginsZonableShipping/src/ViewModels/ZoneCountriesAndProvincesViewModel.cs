/*
 * Plain data holders that group a zone's countries, each with its id, name and provinces,
 * alongside an error text.
 */
using System.Collections.Generic;

namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels
{
    public class ZoneCountriesAndProvincesViewModel
    {
        public ZoneCountriesAndProvincesViewModel()
        {
            // Both constructors start their lists empty rather than null, so callers can add items
            // or loop over them without a null check.
            Countries = new List<ZoneCountryViewModel>();
        }

        public List<ZoneCountryViewModel> Countries { get; set; }
        public string Error { get; set; }
    }

    public class ZoneCountryViewModel
    {
        public ZoneCountryViewModel()
        {
            Provinces = new List<ZoneProvinceViewModel>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public List<ZoneProvinceViewModel> Provinces { get; set; }
    }
}
