/*
 * Declares the contract for generating and verifying product licenses from product, licensed and
 * client information, tagged with a revision number.
 */
using QuaroRo.Plugins.Core.Licensing.Models;

namespace App
{
    internal interface ILicenseGenerator
    {
        int Revision { get; }

        bool Verify(ProductLicense license);

        ProductLicense Generate(ProductInformation productInformation,
            LicensedInformation licensedInformation,
            ClientLicense clientLicense);
    }
}
