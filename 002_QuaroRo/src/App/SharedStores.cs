namespace App
{
    internal interface ICombiner026
    {
        /// <summary>
        /// Being params, parts may arrive empty, or as null when null is passed explicitly.
        /// </summary>
        string Combine(params string[] parts);
    }
    internal sealed class BufferStore045
    {
        internal static System.IO.MemoryStream Value;
    }
    internal sealed class IdentityStore054
    {
        /// <summary>
        /// Null until some code assigns it, then one value shared by every caller.
        /// </summary>
        internal static QuaroRo.Plugins.Core.Models.Identity Value;
    }
    internal sealed class ObjectStore093
    {
        internal static object Value;
    }
    internal sealed class XmlValidatorStore129
    {
        internal static QuaroRo.Plugins.Core.Interfaces.Platform.Security.IXmlValidator Value;
    }
    internal sealed class LicenseStore134
    {
        internal static QuaroRo.Plugins.Core.Licensing.Models.ProductLicense Value;
    }
    internal sealed class ByteStore141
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
