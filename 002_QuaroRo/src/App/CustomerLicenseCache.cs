/*
 * Keeps one license record per product key in a process-wide concurrent map, so every instance
 * reads and writes the same entries. Setting a key creates or replaces its record, and reading
 * returns the stored record, or null when the key was never set.
 */
using System.Collections.Concurrent;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Licensing;
using QuaroRo.Plugins.Core.Licensing.Models;

namespace App
{
    internal sealed class CustomerLicenseCache : ILicenseCache
    {
        /// <summary>
        /// Static, so entries outlive any one instance and are shared across threads; ProductKey is
        /// the key and must not be null.
        /// </summary>
        private static readonly ConcurrentDictionary<string, LicensedCustomerDomainProduct> _concurrentDictionary = new ConcurrentDictionary<string, LicensedCustomerDomainProduct>();

        public LicensedCustomerDomainProduct GetCustomerDomainLicense(CustomerDomainProduct customerDomainProduct)
        {
            return GetCustomerDomainProduct(customerDomainProduct);
        }

        public void SetCustomerDomainProduct(CustomerDomainProduct customerDomainProduct, LicenseType licenseType)
        {
            StoreCustomerDomainProduct(customerDomainProduct, licenseType);
        }

        private void StoreCustomerDomainProduct(CustomerDomainProduct customerDomainProduct, LicenseType licenseType)
        {
            // On update the stored CustomerDomainProduct is kept and only the license type
            // changes, so a later call with another product object under the same key does not
            // replace it.
            _concurrentDictionary.AddOrUpdate(customerDomainProduct.ProductKey, 
                                              (key) => new LicensedCustomerDomainProduct(customerDomainProduct, licenseType),
                                              (key, value) => new LicensedCustomerDomainProduct(value.CustomerDomainProduct, licenseType));
        }

        private LicensedCustomerDomainProduct GetCustomerDomainProduct(CustomerDomainProduct customerDomainProduct)
        {
            if (!_concurrentDictionary.TryGetValue(customerDomainProduct.ProductKey, out var customerDomainLicense))
            {
                return null;
            }

            return customerDomainLicense;
        }
    }
}
