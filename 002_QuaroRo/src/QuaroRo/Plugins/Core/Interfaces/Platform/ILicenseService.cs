/*
 * Builds a ProductLicense from product, licensed and client information, and reports whether a
 * given ProductLicense is valid.
 */
using QuaroRo.Plugins.Core.Licensing.Models;

namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
    public interface ILicenseService
    {
        bool IsLicenseValid(ProductLicense productLicense);

        ProductLicense CreateLicense(
            ProductInformation productInformation,
            LicensedInformation licensedDomain,
            ClientLicense licenseInformation);
    }
}
