/*
 * Ties a Zone to a Country, with a flag for covering all provinces and a list of specific
 * provinces.
 */
using QuaroRo.Plugins.Core.Models;
using System.Collections.Generic;

namespace QuaroRo.Plugins.ZonableShipping.Models
{
    public class ShippingProviderCountryZone : Item
    {
        public Zone Zone { get; set; }

        public Country Country { get; set; }

        public bool AllProvinces { get; set; }

        /// <summary>
        /// No constructor initializes this list, so it is null until assigned.
        /// </summary>
        public List<Province> Provinces { get; set; }
    }
}
