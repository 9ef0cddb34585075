/*
 * Loads the product licence as an XmlDocument and takes no arguments.
 */
using System.Xml;

namespace QuaroRo.Plugins.Core.Licensing
{
    public interface IProductLicenseLoader
    {
        XmlDocument LoadLicense();
    }
}
