/*
 * Adapts the platform picture service to the plugin image interface, turning each Identity into an
 * int picture id through the injected convertor. Inserting reads the whole stream into a byte
 * array and passes it with the metadata's MIME type, name, alt tags and SEO text, then returns the
 * new picture id as a string. Metadata lookup is not supported.
 */
using System.IO;
using Nop.Services.Media;
using ImageMetadata = QuaroRo.Plugins.Core.Models.ImageMetadata;
using Identity = QuaroRo.Plugins.Core.Models.Identity;

using ILogger = QuaroRo.Plugins.Core.Interfaces.Platform.ILogger;

namespace QuaroRo.Nop.Core.Services
{
    public class ImageService : Plugins.Core.Interfaces.Platform.IImageService
    {
        private readonly Plugins.Core.Base.IIdentityConvertor<int> _identityConvertor;
        private readonly IPictureService _pictureService;
        private readonly ILogger _logger;

        public ImageService(Plugins.Core.Base.IIdentityConvertor<int> identityConvertor, IPictureService nopPictureService, ILogger logger)
        {
            _identityConvertor = identityConvertor;
            _pictureService = nopPictureService;
            _logger = logger;
        }

        public void Delete(Identity id)
        {
            // The id goes through FromIdentity, so Identity.Empty is looked up as picture 0.
            var picture = _pictureService.GetPictureById(_identityConvertor.FromIdentity(id));
            _pictureService.DeletePicture(picture);
        }

        public string GetUri(Identity id)
        {
            return _pictureService.GetPictureUrl(_identityConvertor.FromIdentity(id));
        }

        public string InsertImage(Stream image, ImageMetadata imageMetadata)
        {
            int id = _pictureService.InsertPicture(ReadFully(image), imageMetadata.MimeType, imageMetadata.Name,
                imageMetadata.AltTags, imageMetadata.Seo).Id;
            return id.ToString();
        }

        public static byte[] ReadFully(Stream input)
        {
            // Copies in 16 KB chunks until Read returns 0, so the stream is consumed from its
            // current position to its end; the caller keeps ownership and the stream is not
            // disposed here.
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }

                return ms.ToArray();
            }
        }

        public ImageMetadata GetImageMetadata(Identity id)
        {
            // Always throws NotSupportedException.
            throw new System.NotSupportedException();
        }
    }
}
