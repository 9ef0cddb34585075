/*
 * Works out a license status for a requested domain from the locally loaded product license.
 * GetLisenceValid runs a fixed chain: it loads the XML, checks it with the XML validator,
 * deserializes it into ProductLicense, asks the license service, and then inspects the listed
 * domains. The first stage that fails returns its own LicenseType value. All dependencies come in
 * through the constructor and are only read afterwards.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Interfaces.Platform.Security;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using QuaroRo.Plugins.Core.Licensing;
using QuaroRo.Plugins.Core.Licensing.Models;

namespace QuaroRo.Plugins.Core.Default
{
    public class DefaultLicenseValidator : IDomainLicenseValidator
    {
        private readonly ILicenseService _licenseService;
        private readonly IProductLicenseLoader _productLicenseLoader;
        private readonly IXmlValidator _xmlValidator;
        private readonly ILogger _logger;
        private readonly ILoggerCodes _loggerCodes;

        public DefaultLicenseValidator(ILicenseService licenseService,
            IProductLicenseLoader productLicenseLoader,
            ILogger logger,
            ILoggerCodes loggerCodes,
            IXmlValidator xmlValidator)
        {
            _licenseService = licenseService;
            _productLicenseLoader = productLicenseLoader;
            _xmlValidator = xmlValidator;
            _logger = logger;
            _loggerCodes = loggerCodes;
        }

        public LicenseType GetLisenceValid(string domain, IPluginDescriptor pluginDescriptor)
        {
            var xmlDocument = _productLicenseLoader.LoadLicense();
            // A missing document stops here, before validation, and yields LicenseType5.
            if (xmlDocument == null)
            {
                _loggerCodes.ErrorCode(_loggerCodes.LicenseLoader);
                return LicenseType.LicenseType5;
            }

            // Validation runs before deserialization, so a document rejected here returns
            // LicenseType0 and never reaches the serializer.
            var xmlValidateResult = _xmlValidator.IsValid(xmlDocument);
            ProductLicense license;
            if (xmlValidateResult)
            {
                // Any exception in this block is caught and mapped to LicenseType4, including one
                // from a null pluginDescriptor or ProductInformation.
                try
                {
                    using (var nodeReader = new XmlNodeReader(xmlDocument))
                    {
                        license = (ProductLicense)
                            new XmlSerializer(typeof(ProductLicense)).Deserialize(nodeReader);
                        // The plugin's SystemName replaces the value read from the XML, so the
                        // license service sees the plugin's name.
                        license.ProductInformation.SystemName = pluginDescriptor.SystemName;
                    }
                }
                catch
                {
                    _loggerCodes.ErrorCode(_loggerCodes.LicenseLoader);
                    return LicenseType.LicenseType4;
                }
            }
            else
            {
                _loggerCodes.ErrorCode(_loggerCodes.LicenseLoader);
                return LicenseType.LicenseType0;
            }
            _logger.Info($"Platform license: {domain} is being validated");
            
            var activeDomain = _licenseService.IsLicenseValid(license);
            
            if (!activeDomain)
                return LicenseType.LicenseType6;
            
            // Domain checks happen only after the service accepts the license: an empty list gives
            // LicenseType7, and exactly one entry gives LicenseType8.
            if (license.LicenseInformation.Domains.Count == 0)
                return LicenseType.LicenseType7;
            
            if (license.LicenseInformation.Domains.Count == 1)
                return LicenseType.LicenseType8;
            
            // With two or more domains, only the first entry is compared, using case-sensitive
            // ordinal equality; a null domain throws here, outside the try block.
            var isDomainCheckResult =
                domain.Equals(license.LicenseInformation.Domains[0]);
            
            if (!isDomainCheckResult)
            { 
                _loggerCodes.ErrorCode(_loggerCodes.LicenseLoader);
                _logger.Info($"Platform license: {domain} is being validated");
            }
            return !isDomainCheckResult ? LicenseType.LicenseType9 : LicenseType.LicenseType10;
        }
    }
}
