using App;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Licensing;
using QuaroRo.Plugins.Core.Licensing.Models;
using System;

namespace QuaroRo.Plugins.Core
{
    /// <summary>
    /// Base for a plugin that decides per shop domain and product group whether it is licensed,
    /// caching each decision in an ILicenseCache.
    /// </summary>
    public abstract class BasePlugin : IPlugin
    {
        private readonly IDomainLicenseValidator domainLicenseValidator;
        private readonly ILogger _logger;
        private readonly ILicenseCache licenseCache;

        public abstract string GetCurrentDomain();

        public abstract bool IsCorePluginInstalled();

        public abstract void InstallCoreIfNot();

        protected abstract IPluginDescriptor GetPluginDescriptor();

        /// <summary>
        /// Falls back to a new CustomerLicenseCache for each plugin instance when no shared cache
        /// is supplied.
        /// </summary>
        protected BasePlugin(IDomainLicenseValidator domainLicenseValidator, ILogger logger) : this(domainLicenseValidator, logger, new CustomerLicenseCache())
        {
        }

        protected BasePlugin(IDomainLicenseValidator domainLicenseValidator, ILogger logger, ILicenseCache licenseCache)
        {
            this.licenseCache = licenseCache;
            this.domainLicenseValidator = domainLicenseValidator;
            _logger = logger;
        }

        /// <summary>
        /// Check if the product is licensed
        /// </summary>
        /// <returns>True once license is valid, false for not licensed license</returns>
        public bool IsLicenseActive()
        {
            try
            {
                var pluginDescriptor = GetPluginDescriptor();
                var currentDomain = GetCurrentDomain();

                #region Cache check

                // The cache key is built from the current domain and the descriptor's ProductKey,
                // so plugins with the same product key on the same domain share one cache entry.
                var domainAndProduct = new CustomerDomainProduct();
                domainAndProduct.SetCustomerDomainFromCurrentDomain(currentDomain);
                domainAndProduct.SetProductFromProduct(pluginDescriptor.ProductKey);

                CustomerDomainProduct licenseKey = domainAndProduct;
                LicensedCustomerDomainProduct cachedLicense = licenseCache.GetCustomerDomainLicense(licenseKey);
                // Only a valid entry with a license type ranked above None short-circuits; any
                // other cached entry falls through to a fresh validator call.
                if (cachedLicense != null
                    && cachedLicense.IsLicensed
                    && cachedLicense.LicenseType > LicenseType.None)
                {
                    return cachedLicense.IsLicensed;
                }

                #endregion

                _logger.Debug(currentDomain);

                var licenseType = domainLicenseValidator.GetLisenceValid(currentDomain, pluginDescriptor);
                // The result is cached whatever its value, including None, before being turned
                // into a boolean.
                licenseCache.SetCustomerDomainProduct(licenseKey, licenseType);

                // Any license type ranked above None counts as active.
                return licenseType > LicenseType.None;
            }
            catch (Exception ex)
            {
                _logger.Debug(ex.ToString());
            }

            return false;
        }
    }
}
