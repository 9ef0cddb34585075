/*
 * Immutable pairing of a customer domain product with a license type and a derived licensed flag.
 * The flag is true for any type other than Unlicensed.
 */
using System;

namespace QuaroRo.Plugins.Core.Licensing.Models
{
    public class LicensedCustomerDomainProduct
    {
        private readonly CustomerDomainProduct _wrapped;
        private readonly bool _isLicensed;
        private readonly LicenseType _licenseType;

        public LicensedCustomerDomainProduct(CustomerDomainProduct customerProductLicense)
        {
            _wrapped = customerProductLicense;
            _isLicensed = customerProductLicense.LicenseType != LicenseType.Unlicensed;
            _licenseType = customerProductLicense.LicenseType;
        }

        /// <summary>
        /// Lets a caller override the wrapped product's own license type; IsLicensed and
        /// LicenseType follow the argument, not the wrapped object.
        /// </summary>
        public LicensedCustomerDomainProduct(CustomerDomainProduct customerProductLicense, LicenseType licenseType)
        {
            _wrapped = customerProductLicense;
            _isLicensed = licenseType != LicenseType.Unlicensed;
            _licenseType = licenseType;
        }

        public override string ToString()
        {
            // Prints the key and the wrapped product's own license type, so after the two-argument
            // constructor the text can differ from the LicenseType property.
            return $"{_wrapped.ProductKey}[{Enum.GetName(typeof(LicenseType), _wrapped.LicenseType)}]";
        }

        public CustomerDomainProduct CustomerDomainProduct { get { return _wrapped; } }

        public bool IsLicensed { get { return _isLicensed; } }

        public LicenseType LicenseType { get { return _licenseType; } }

    }
}
