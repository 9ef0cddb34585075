namespace Embedded
{
    using System;

    /// <summary>
    /// Reader of the plugin's hidden data; that data is not shipped, so every read throws.
    /// </summary>
    internal static class EmbeddedBlobReader
    {
        public static int ReadInt32(int offset)
        {
            throw new NotSupportedException("ZonableShipping's hidden data is not shipped");
        }
    }
}
