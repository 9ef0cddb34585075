/*
 * Stores named blobs: reads or creates one as a Stream, tests whether it exists, or deletes it.
 */
using System.IO;

namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
    public interface IBlobService
    {
        Stream OpenRead(string blobName);

        Stream Create(string blobName);

        bool IsExists(string blobName);

        void Delete(string blobName);
    }
}
