/*
 * Loads a byte table once, in the static constructor, from an embedded manifest resource through
 * PayloadDecoder.ReadPayloadOrFallback, and serves strings from it by byte offset. ReadString
 * reads a length prefix at the offset, decodes that many bytes as UTF-16 and interns the result,
 * so static readonly fields that call it share instances.
 */
#pragma warning disable 1591

namespace App.Diagnostics
{
    using System;
    
    
    internal sealed class EmbeddedStringTable
    {
        
        internal static readonly byte[] data;
        
        static EmbeddedStringTable()
        {
            if ((data == null))
            {
                string resourceName = "Q29tRXh0ZW4uUGx1Z2lucy5SZXNvdXJjZVRyYW5zbGF0b3Ik";
                resourceName = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(resourceName));
                data = PayloadDecoder.ReadPayloadOrFallback(97, System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName));
            }
        }

        public EmbeddedStringTable()
        {
        }
        
        internal static string ReadString(int offset)
        {
            int length = 0;
            // A first byte with the top bit clear is the length itself, 0 to 127.
            if (((data[offset] & 128) 
                        == 0))
            {
                length = data[offset];
                offset = (offset + 1);
            }
            else
            {
                if (((data[offset] & 64) 
                            == 0))
                {
                    // Top bits 10 form a 14-bit length with the next byte; for example, 0x81 0x02
                    // gives 258.
                    length = ((data[offset] & -129) 
                                << 8);
                    length = (length | data[(offset + 1)]);
                    offset = (offset + 2);
                }
                else
                {
                    // Top bits 11 are masked off, leaving a 30-bit length across four bytes.
                    length = ((data[offset] & -193) 
                                << 24);
                    length = (length | (data[(offset + 1)] 
                                    << 16));
                    length = (length | (data[(offset + 2)] 
                                    << 8));
                    length = (length | data[(offset + 3)]);
                    offset = (offset + 4);
                }
            }
            if ((length < 1))
            {
                return string.Empty;
            }
            // The length counts bytes, so 258 bytes yield 129 characters.
            string text = System.Text.Encoding.Unicode.GetString(data, offset, length);
            return string.Intern(text);
        }
    }
}

#pragma warning restore 1591
