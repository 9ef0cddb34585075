/*
 * Creates and checks product licenses through a list of license generators. The constructor fills
 * that list with one DefaultLicenseManager that shares this service's logger. Creation always uses
 * the first generator and logs, then rethrows, any failure. Validation asks each generator in turn
 * and accepts the license as soon as one verifies it.
 */
using System;
using System.Collections.Generic;
using App;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Licensing.Models;

namespace QuaroRo.Plugins.Core.Services
{
    public class LicenseService : ILicenseService
    {
        private readonly List<ILicenseGenerator> _licensePlugins;
        private readonly ILogger _logger;
        private readonly ILoggerCodes _loggerCodes;

        public LicenseService
        (
            ILogger logger,
            ILoggerCodes loggerCodes
        )
        {
            _licensePlugins = new List<ILicenseGenerator>();
            _licensePlugins.Add(new DefaultLicenseManager(logger, loggerCodes));
            _logger = logger;
            _loggerCodes = loggerCodes;
        }

        public ProductLicense CreateLicense(ProductInformation productInformation, LicensedInformation licensedDomain, ClientLicense clientLicense)
        {
            return GenerateLicense(productInformation, licensedDomain, clientLicense);
        }

        public bool IsLicenseValid(ProductLicense productLicense)
        {
            return ValidateLicense(productLicense);
        }

        /// <summary>
        /// A null license is rejected before any generator runs. A generator that throws is logged
        /// under code 2004 and the next one is tried, so an exception counts as a failed check and
        /// does not end validation.
        /// </summary>
        private bool ValidateLicense(ProductLicense productLicense)
        {
            if (productLicense == null)
                return false;

            foreach (var plugin in _licensePlugins)
            {
                try
                {
                    if (plugin.Verify(productLicense))
                        return true;
                }
                catch (Exception exp)
                {
                    _loggerCodes.ErrorCode(_loggerCodes.LicenseExceptionValidation(), exp);
                }
            }
            return false;
        }

        private ProductLicense GenerateLicense(ProductInformation productInformation, LicensedInformation licensedDomain, ClientLicense clientLicense)
        {
            try
            {
                return _licensePlugins[0]
                    .Generate(
                        productInformation,
                        licensedDomain,
                        clientLicense
                    );
            }
            catch (Exception)
            {
                _logger.Error("License was not created.");
                // The bare throw rethrows the original exception with its stack trace after the
                // message is logged.
                throw;
            }
        }
    }
}
