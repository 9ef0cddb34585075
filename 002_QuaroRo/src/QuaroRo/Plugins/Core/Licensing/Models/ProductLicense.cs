/*
 * Container that pairs product, license and client details with the signature Generate computes
 * over them and Verify checks.
 */
namespace QuaroRo.Plugins.Core.Licensing.Models
{
    public class ProductLicense
    {
        public ProductLicense()
        {

        }

        public ProductInformation ProductInformation { get; set; }
        public LicensedInformation LicenseInformation { get; set; }
        public ClientLicense ClientLicense { get; set; }
        public QuaroRoSignature QuaroRoSignature { get; set; }
    }
}
