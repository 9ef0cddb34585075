namespace QuaroRo.Plugins.Core.Models
{
    /// <summary>
    /// Describes an image stored through IImageService.
    /// </summary>
    public class ImageMetadata
    {
        public string MimeType { get; set; }

        public string Name { get; set; }

        public string AltTags { get; set; }

        public string Seo { get; set; }
    }
}
