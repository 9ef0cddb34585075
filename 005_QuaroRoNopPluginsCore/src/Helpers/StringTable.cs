namespace Helpers
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Text;

    internal sealed class StringTable
    {
        /// <summary>
        /// Decoded once by the static constructor; every ReadString call indexes into this buffer.
        /// </summary>
        internal static readonly byte[] EncodedStrings;
        static StringTable()
        {
            if (EncodedStrings == null)
            {
                var resourceName = "Q29tRXh0ZW4uTm9wLlBsdWdpbnMuQ29yZSQ=";
                var nameBytes = Convert.FromBase64String(resourceName);
                resourceName = Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                var resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                EncodedStrings = ResourceDecryptor.ReadResourceWithFallback(97, resourceStream);
            }
        }
        /// <summary>
        /// The index must point at the start of an entry's length prefix, not inside its text.
        /// Returns interned strings, so repeated reads share one instance.
        /// </summary>
        internal static string ReadString(int index)
        {
            int length = 0;
            // A clear top bit means a one-byte prefix holding a length of 0 to 127 bytes.
            if ((EncodedStrings[index] & 0x80) == 0)
            {
                length = EncodedStrings[index];
                index++;
            }
            else if ((EncodedStrings[index] & 0x40) == 0)
            {
                // Prefix 10xxxxxx gives a 14-bit big-endian length over two bytes, e.g. 0x81 0x02
                // gives 0x102 = 258 bytes.
                length = unchecked((EncodedStrings[index] & ~0x80) << 8);
                length |= EncodedStrings[index + 1];
                index += 2;
            }
            else
            {
                // Prefix 11xxxxxx gives a 30-bit big-endian length over four bytes.
                length = unchecked((EncodedStrings[index] & ~0xC0) << 24);
                length |= EncodedStrings[index + 1] << 16;
                length |= EncodedStrings[index + 2] << 8;
                length |= EncodedStrings[index + 3];
                index += 4;
            }
            // A zero length yields an empty string without touching the text bytes.
            if (length < 1)
                return string.Empty;
            // The length counts bytes of UTF-16 text, so 258 bytes decode to 129 characters.
            var text = Encoding.Unicode.GetString(EncodedStrings, index, length);
            return string.Intern(text);
        }
    }
}
