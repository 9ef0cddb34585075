/*
 * Declares sealed holder classes, each with one static Value field shared by all code in the
 * process, plus interfaces for joining strings and processing byte blobs. Each Value is null until
 * something assigns it.
 */
namespace App
{
    internal interface ICombiner026
    {
        string Combine(params string[] parts);
    }
    internal sealed class SharedBufferStore
    {
        /// <summary>
        /// Holds the stream object itself, so a position change made through it is seen by every
        /// other reader.
        /// </summary>
        internal static System.IO.MemoryStream Value;
    }
    internal sealed class SharedIdentityStore
    {
        internal static QuaroRo.Plugins.Core.Models.Identity Value;
    }
    internal sealed class SharedObjectStore
    {
        internal static object Value;
    }
    internal sealed class SharedXmlValidatorStore
    {
        internal static QuaroRo.Plugins.Core.Interfaces.Platform.Security.IXmlValidator Value;
    }
    internal sealed class SharedLicenseStore
    {
        internal static QuaroRo.Plugins.Core.Licensing.Models.ProductLicense Value;
    }
    internal sealed class SharedByteStore
    {
        internal static byte[] Value;
    }
    internal interface IBlobProcessor143
    {
        string Tag {
            get;
        }
        byte[] Encrypt(byte[] data);
        string ComputeHash(byte[] data);
    }
}
