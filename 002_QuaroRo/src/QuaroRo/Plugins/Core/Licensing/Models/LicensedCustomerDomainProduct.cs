using System;

namespace QuaroRo.Plugins.Core.Licensing.Models
{
    public class LicensedCustomerDomainProduct
    {
        private readonly CustomerDomainProduct _wrapped;
        private readonly bool _isLicensed;

        public LicensedCustomerDomainProduct(CustomerDomainProduct customerProductLicense)
        {
            _wrapped = customerProductLicense;
            _isLicensed = customerProductLicense.LicenseType != LicenseType.Unlicensed;
        }

        public LicensedCustomerDomainProduct(CustomerDomainProduct customerProductLicense, LicenseType licenseType)
        {
            _wrapped = customerProductLicense;
            _isLicensed = licenseType != LicenseType.Unlicensed;
        }

        public override string ToString()
        {
            return $"{_wrapped.ProductKey}[{Enum.GetName(typeof(LicenseType), _wrapped.LicenseType)}]";
        }

        public CustomerDomainProduct CustomerDomainProduct { get { return _wrapped; } }

        public bool IsLicensed { get { return _isLicensed; } }

    }
}
