// Stand-in for the host (Nop.*): the bytes of a picture (table PictureBinary).
namespace Nop.Core.Domain.Media
{
    /// <summary>
    /// Represents a picture binary data
    /// </summary>
    public partial class PictureBinary : BaseEntity
    {
        public int PictureId { get; set; }

        public byte[] BinaryData { get; set; }

        public virtual Picture Picture { get; set; }
    }
}
