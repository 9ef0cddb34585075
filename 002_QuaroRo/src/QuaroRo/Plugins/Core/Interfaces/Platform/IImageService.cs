/*
 * Manages images keyed by Identity: inserts one from a Stream with metadata, getting a string
 * back, and looks up its URI or metadata, or deletes it.
 */
using QuaroRo.Plugins.Core.Models;
using System.IO;

namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
    public interface IImageService
    {
        void Delete(Identity id);

        string GetUri(Identity id);

        ImageMetadata GetImageMetadata(Identity id);

        string InsertImage(Stream image, ImageMetadata imageMetadata);
    }
}
