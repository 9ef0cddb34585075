/*
 * Signs and checks product licenses. Their fields become an ordered list of strings, the combiner
 * joins the list, the text becomes bytes, and the supplied hasher hashes them. Generate stores
 * that hash on a new license as its signature, and Verify recomputes it from the license's own
 * fields and compares the two. Both paths share GetDataToSign, the appended Revision and
 * TextToBytes, so a change on one side must be made on both or existing licenses stop verifying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Licensing.Models;

namespace App
{
    internal abstract class ProductLicenseManagerBase : ILicenseGenerator
    {
        private readonly IBlobProcessor143 _hasher;
        private readonly ICombiner026 _combiner;
        private readonly ILogger _logger;
        private readonly ILoggerCodes _generalLoggerCodes;

        public ProductLicenseManagerBase(IBlobProcessor143 hasher, ICombiner026 combiner, ILogger logger, ILoggerCodes generalLoggerCodes)
        {
            _hasher = hasher;
            _combiner = combiner;
            _logger = logger;
            _generalLoggerCodes = generalLoggerCodes;
        }

        public ProductLicense Generate(ProductInformation productInformation, LicensedInformation licensedInformation, ClientLicense clientLicense)
        {
            return CreateProductLicense(productInformation, licensedInformation, clientLicense);
        }

        public bool Verify(ProductLicense productLicense)
        {
            return ValidateProductLicense(productLicense);
        }

        /// <summary>
        /// Appended last to the signed data, so subclasses with different revisions cannot verify
        /// each other's licenses.
        /// </summary>
        public abstract int Revision { get; }

        private ProductLicense CreateProductLicense(ProductInformation productInformation, LicensedInformation licensedInformation, ClientLicense clientLicense)
        {
            var dataToSign = GetDataToSign(productInformation, licensedInformation, clientLicense);
            // Revision goes after the seven fields, and Verify appends it at the same place; the
            // order must match for the hashes to agree.
            dataToSign.Add(Revision.ToString());
            var dataToSignJoined = _combiner.Combine(dataToSign.ToArray());
            
            var productLicense = new ProductLicense();
            productLicense.ProductInformation = productInformation;
            productLicense.LicenseInformation = licensedInformation;
            productLicense.ClientLicense = clientLicense;
            productLicense.QuaroRoSignature = new QuaroRoSignature
            {
                Signature = _hasher.ComputeHash(TextToBytes(dataToSignJoined))
            };

            return productLicense;
        }

        private byte[] TextToBytes(string text)
        {
            var textChars = text.ToList();
            // Each char maps to one byte by its code, and Convert.ToByte throws OverflowException
            // for any char above 255, so every signed field must stay within that range.
            return textChars.ConvertAll(c => Convert.ToByte(c)).ToArray();
        }

        private bool ValidateProductLicense(ProductLicense productLicense)
        {
            // A missing license, product information, license information or signature is logged
            // as an invalid license file and rejected before any hashing.
            if (productLicense == null
                || productLicense.ProductInformation == null
                || productLicense.LicenseInformation == null
                || productLicense.QuaroRoSignature == null)
            {
                _generalLoggerCodes.ErrorCode(_generalLoggerCodes.Invalid_License_File);
                return false;
            }

            var dataToSign = GetDataToSign(productLicense.ProductInformation, productLicense.LicenseInformation, productLicense.ClientLicense);
            dataToSign.Add(Revision.ToString());
            var dataToSignJoined = _combiner.Combine(dataToSign.ToArray());

            // Ordinal, case-sensitive comparison of the stored signature text against the freshly
            // computed hash.
            var isValid = string.Equals(productLicense.QuaroRoSignature.Signature, _hasher.ComputeHash(TextToBytes(dataToSignJoined)));
            if (!isValid)
            {
                _generalLoggerCodes.ErrorCode(_generalLoggerCodes.Invalid_License_File_Signature);
                return false;
            }

            return true;
        }

        private List<string> GetDataToSign(ProductInformation productInformation, LicensedInformation licensedInformation, ClientLicense clientLicense)
        {
            // All three arguments must be non-null. The order of the seven fields below fixes the
            // signed text, so reordering or adding a field changes every signature.
            var clientLicenseText = clientLicense.ToString();
            var licensedDomain = licensedInformation.Domain;
            // Enum.GetName yields null for a value with no named LicenseType member, and that null
            // goes into the list as is.
            var licenseTypeName = Enum.GetName(typeof(LicenseType), licensedInformation.LicenseType);
            var productKey = productInformation.ProductKey;
            var platformName = productInformation.PlatformName;
            var platformVersion = productInformation.PlatformVersion;
            var productName = productInformation.ProductName;
            var result = new List<string>();
            result.Add(clientLicenseText);
            result.Add(licensedDomain);
            result.Add(licenseTypeName);
            result.Add(productKey);
            result.Add(platformName);
            result.Add(platformVersion);
            result.Add(productName);

            return result;
        }
    }
}
