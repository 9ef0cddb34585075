// Stand-in for the host (Nop.*): IPictureService over the Picture and PictureBinary tables; the host serves a picture at images/{id}.
using System;
using Nop.Core;
using Nop.Core.Data;
using Nop.Core.Domain.Media;

namespace Nop.Services.Media
{
    /// <summary>
    /// Picture service
    /// </summary>
    public partial class PictureService : IPictureService
    {
        private readonly IRepository<Picture> _pictureRepository;
        private readonly IWebHelper _webHelper;

        public PictureService(IRepository<Picture> pictureRepository, IWebHelper webHelper)
        {
            _pictureRepository = pictureRepository;
            _webHelper = webHelper;
        }

        public virtual Picture GetPictureById(int pictureId)
        {
            return pictureId == 0 ? null : _pictureRepository.GetById(pictureId);
        }

        public virtual void DeletePicture(Picture picture)
        {
            if (picture == null)
                throw new ArgumentNullException(nameof(picture));

            _pictureRepository.Delete(picture);
        }

        public virtual string GetPictureUrl(int pictureId, int targetSize = 0, bool showDefaultPicture = true, string storeLocation = null)
        {
            var picture = GetPictureById(pictureId);
            if (picture == null)
                return string.Empty;

            return (storeLocation ?? _webHelper.GetStoreLocation()) + "images/" + picture.Id;
        }

        public virtual Picture InsertPicture(byte[] pictureBinary, string mimeType, string seoFilename, string altAttribute = null, string titleAttribute = null, bool isNew = true)
        {
            var picture = new Picture
            {
                MimeType = mimeType,
                SeoFilename = seoFilename,
                AltAttribute = altAttribute,
                TitleAttribute = titleAttribute,
                IsNew = isNew,
                PictureBinary = new PictureBinary { BinaryData = pictureBinary }
            };
            _pictureRepository.Insert(picture);

            return picture;
        }
    }
}
