/*
 * Caches a LicenseType per CustomerDomainProduct key: the setter stores one, and the getter
 * returns a LicensedCustomerDomainProduct for that key.
 */
namespace QuaroRo.Plugins.Core.Licensing
{
    public interface ILicenseCache
    {
        Models.LicensedCustomerDomainProduct GetCustomerDomainLicense(Models.CustomerDomainProduct customerDomainProduct);

        void SetCustomerDomainProduct(Models.CustomerDomainProduct customerDomainProduct, Models.LicenseType licenseType);
    }
}
