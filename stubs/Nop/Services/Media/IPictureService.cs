// Stand-in for the host (Nop.*): stores pictures and gives their URLs.
using Nop.Core.Domain.Media;

namespace Nop.Services.Media
{
    /// <summary>
    /// Picture service interface
    /// </summary>
    public partial interface IPictureService
    {
        Picture GetPictureById(int pictureId);

        void DeletePicture(Picture picture);

        /// <summary>
        /// Gets the URL the host serves the picture under
        /// </summary>
        /// <param name="pictureId">Picture identifier</param>
        /// <param name="targetSize">The target picture size (the picture is served as stored here)</param>
        /// <param name="showDefaultPicture">Kept for the callers</param>
        /// <param name="storeLocation">Store location URL; null to use the current one</param>
        string GetPictureUrl(int pictureId, int targetSize = 0, bool showDefaultPicture = true, string storeLocation = null);

        /// <summary>
        /// Inserts a picture
        /// </summary>
        Picture InsertPicture(byte[] pictureBinary, string mimeType, string seoFilename, string altAttribute = null, string titleAttribute = null, bool isNew = true);
    }
}
