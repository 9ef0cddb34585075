/*
 * Holds one region of a shipping zone as an Item, linking a shipping provider, zone, country and
 * province through Identity values, plus a string of zip codes; every property is a plain get/set
 * over its backing field.
 */
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.ZonableShipping.Models
{
    public class ZoneRegion : Item
    {
        private Identity _ShippingProviderId;
        private Identity _ZoneId;
        private Identity _CountryId;
        private Identity _ProvinceId;
        /// <summary>
        /// Kept as one raw string: nothing in this class splits, trims or validates it, and a null
        /// value is stored as given.
        /// </summary>
        private string _AllowedZipCodes;

        /// <summary>
        /// Leaves every field at its type's default until the property setters assign values.
        /// </summary>
        public ZoneRegion() { }

        public Identity ShippingProviderId
        {
            get => _ShippingProviderId;
            set => _ShippingProviderId = value;
        }

        public Identity ZoneId
        {
            get => _ZoneId;
            set => _ZoneId = value;
        }

        public Identity CountryId
        {
            get => _CountryId;
            set => _CountryId = value;
        }

        public Identity ProvinceId
        {
            get => _ProvinceId;
            set => _ProvinceId = value;
        }

        public string AllowedZipCodes
        {
            get => _AllowedZipCodes;
            set => _AllowedZipCodes = value;
        }

    }
    
}
