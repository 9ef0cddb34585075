/*
 * Decodes a framed byte payload from a stream. It skips a three-byte prefix and reads an inverted
 * flags byte, then can DES-decrypt and afterwards Deflate-decompress the rest. Both stages write
 * into static MemoryStreams that every call reuses, so ReadPayload wraps DecodePayload in a shared
 * lock. The result is always returned as a fresh array.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace App
{
    internal sealed class PayloadCodec
    {
        /// <summary>
        /// Guards the shared static streams below, since calls that decode at the same time would
        /// reset and overwrite each other's buffers.
        /// </summary>
        private static readonly object locker = new object();
        /// <summary>
        /// These are sentinels. If a shared stream has to be recreated, these values make its
        /// capacity come from the input length: the length itself, or twice it for the
        /// decompression buffer.
        /// </summary>
        private static int maxSize = int.MaxValue;
        private static int minSize = int.MinValue;
        private static MemoryStream decompressedStream = new MemoryStream(0);
        private static MemoryStream uncompressedStream = new MemoryStream(0);

        static PayloadCodec()
        {
            uncompressedStream = new MemoryStream(0);
            decompressedStream = new MemoryStream(0);
        }

        private static string CutPublicKeyToken(System.Reflection.Assembly assembly)
        {
            string n = assembly.FullName;
            int i = n.IndexOf(',');

            if (i >= 0)
            {
                n = n.Substring(0, i);
            }

            return n;
        }

        /// <summary>
        /// Parses the sixteen hex digits after "PublicKeyToken=" into eight bytes in text order.
        /// BitConverter yields machine order, so on little-endian hardware the reverse turns
        /// "0123456789abcdef" into 01 23 45 67 89 AB CD EF. It returns null for a "null" token, a
        /// missing marker or any parse failure.
        /// </summary>
        private static byte[] GetPublicKeyToken(System.Reflection.Assembly assembly)
        {
            try
            {
                string assemblyName = assembly.FullName;
                int num = assemblyName.IndexOf("PublicKeyToken=");

                if (num < 0)
                {
                    num = assemblyName.IndexOf("publickeytoken=");
                }

                if (num < 0)
                {
                    return null;
                }

                num += 15;

                if (assemblyName[num] == 'n' || assemblyName[num] == 'N')
                {
                    return null;
                }

                string s = assemblyName.Substring(num, 16);
                long l = long.Parse(s, NumberStyles.HexNumber);
                byte[] r = BitConverter.GetBytes(l);
                Array.Reverse(r);
                return r;
            }
            catch { }

            return null;
        }

        internal static byte[] ReadPayload(System.IO.Stream inStream)
        {
            byte[] result = null;
            lock (locker)
            {
                result = DecodePayload(0x61, inStream);
            }
            return result;
        }

        internal static byte[] ReadPayloadSafe(long version, System.IO.Stream inStream)
        {
            try
            {
                return PayloadCodec.ReadPayload(inStream);
            }
            catch
            {
                return DecodePayload(0x61, inStream);
            }
        }

        /// <summary>
        /// The stream holds three ignored bytes and one bitwise-inverted flags byte; when
        /// encrypted, an 8-byte IV and an 8-byte key come next, then the ciphertext. inBytes must
        /// be a seekable Stream, since Length and Position are read.
        /// </summary>
        internal static byte[] DecodePayload(long version, object inBytes)
        {
            Stream inStream = inBytes as Stream;

            MemoryStream s = null;

            for (int i = 1; i < 4; i++)
            {
                int unused = inStream.ReadByte();
            }

            ushort flags = (ushort)inStream.ReadByte();

            // For example, a stored 0xF5 becomes 0xFF0A, so bits 2 and 8 are set and the data is
            // decrypted, then inflated. At end of stream ReadByte's -1 ends up as 0, and no stage
            // runs.
            flags = (ushort)~flags; // undo the negation

            if ((flags & 2) != 0)
            {
                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();

                byte[] initialization_vector = new byte[8];
                int unused1 = inStream.Read(initialization_vector, 0, 8);
                provider.IV = initialization_vector;

                byte[] encrypt_bytes = new byte[8];
                int unused2 = inStream.Read(encrypt_bytes, 0, 8);

                bool skip = true;
                foreach (byte b in encrypt_bytes)
                {
                    if (b != 0)
                    {
                        skip = false;
                        break;
                    }
                }

                // A key field of eight zero bytes selects the assembly's public key token as the
                // DES key.
                if (skip)
                {
                    encrypt_bytes = GetPublicKeyToken(typeof(PayloadCodec).Assembly);
                }

                provider.Key = encrypt_bytes;

                if (uncompressedStream == null)
                {
                    uncompressedStream = new MemoryStream(maxSize == int.MaxValue ? (int)inStream.Length : maxSize);
                }

                uncompressedStream.SetLength(0L);

                ICryptoTransform decryptor = provider.CreateDecryptor();

                int bytesToWrite;
                int cryptoBufferSize = decryptor.OutputBlockSize;
                int bytesRead = (int)inStream.Position;

                byte[] decryptBuffer = new byte[decryptor.OutputBlockSize];
                byte[] readBuffer = new byte[cryptoBufferSize];

                // Loop until EOF, piping everything through the decryptor.
                while (bytesRead + cryptoBufferSize < inStream.Length)
                {
                    // The loop stops while more than one block remains, so the last block always
                    // reaches TransformFinalBlock, which strips padding. With Length 44 and data
                    // starting at 20, the loop reads at 20 and 28, and the block at 36 goes to the
                    // final call.
                    int unused3 = inStream.Read(readBuffer, 0, cryptoBufferSize);
                    bytesToWrite = decryptor.TransformBlock(readBuffer, 0, cryptoBufferSize, decryptBuffer, 0);
                    uncompressedStream.Write(decryptBuffer, 0, bytesToWrite);
                    bytesRead += cryptoBufferSize;
                }

                //We can consume all whats left now. TransformFinalBlock must be used to complete decrypting the bytes. It's not optional.
                int unused4 = inStream.Read(readBuffer, 0, (int)(inStream.Length - bytesRead));
                byte[] lastBuffer = decryptor.TransformFinalBlock(readBuffer, 0, (int)(inStream.Length - bytesRead));
                uncompressedStream.Write(lastBuffer, 0, lastBuffer.Length);

                inStream = uncompressedStream;
                inStream.Seek(0L, SeekOrigin.Begin);

                s = uncompressedStream;
            }

            if ((flags & 8) != 0)
            {
                if (decompressedStream == null)
                {
                    decompressedStream = new MemoryStream(minSize == int.MinValue ? (int)inStream.Length * 2 : minSize);
                }

                decompressedStream.SetLength(0L);

                // Inflates the current stream, raw or decrypted, in 1000-byte reads until Read
                // returns 0.
                var ds = new DeflateStream(inStream, CompressionMode.Decompress);
                int readSize = 1000;
                byte[] buffer = new byte[readSize];
                int bytesLeft;

                do
                {
                    bytesLeft = ds.Read(buffer, 0, readSize);
                    if (bytesLeft > 0)
                    {
                        decompressedStream.Write(buffer, 0, bytesLeft);
                    }
                }
                while (bytesLeft > 0);

                s = decompressedStream;
            }

            if (s != null)
            {
                return s.ToArray();
            }

            // With neither flag set, the bytes after the flags byte come back unchanged.
            var firstBuffer = new byte[(int)(inStream.Length - (int)inStream.Position)];
            int read2 = inStream.Read(firstBuffer, 0, ((int)firstBuffer.Length));
            return firstBuffer;
        }
    }
}
