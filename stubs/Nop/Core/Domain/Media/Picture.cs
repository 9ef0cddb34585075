// Stand-in for the host (Nop.*): a picture (table Picture; the bytes are in PictureBinary).
namespace Nop.Core.Domain.Media
{
    /// <summary>
    /// Represents a picture
    /// </summary>
    public partial class Picture : BaseEntity
    {
        public string MimeType { get; set; }

        public string SeoFilename { get; set; }

        public string AltAttribute { get; set; }

        public string TitleAttribute { get; set; }

        public bool IsNew { get; set; }

        public virtual PictureBinary PictureBinary { get; set; }
    }
}
