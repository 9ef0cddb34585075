/*
 * Reads "license.xml" through the blob service into an XmlDocument, checking first that the file
 * exists so a missing file yields null rather than an exception.
 */
using System.Xml;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Licensing;

namespace QuaroRo.Nop.Core.Services
{
    /// <summary>
    /// Loads the licence file from the plugin's folder; null when there is none.
    /// </summary>
    public class ProductLicenseLoader : IProductLicenseLoader
    {
        private const string LicenseFileName = "license.xml";

        private readonly IBlobService _blobService;

        public ProductLicenseLoader(IBlobService blobService)
        {
            _blobService = blobService;
        }

        public XmlDocument LoadLicense()
        {
            if (!_blobService.IsExists(LicenseFileName))
            {
                return null;
            }

            var document = new XmlDocument();
            // The using block disposes the stream even when Load throws on malformed XML.
            using (var stream = _blobService.OpenRead(LicenseFileName))
            {
                // Malformed content makes Load throw XmlException, which reaches the caller; only
                // a missing file gives null.
                document.Load(stream);
            }
            return document;
        }
    }
}
