namespace Helpers
{
    using System;
    using System.IO;
    using System.IO.Compression;
    using System.Reflection;
    using System.Security.Cryptography;

    internal sealed class ResourceDecryptor
    {
        /// <summary>
        /// The shared buffers are created once and reused by every decode; callers serialize access
        /// through lockObject.
        /// </summary>
        static ResourceDecryptor()
        {
            decryptedStream = new MemoryStream(0);
            decompressedStream = new MemoryStream(0);
            lockObject = new object();
        }

        private static readonly object lockObject;
        private static readonly MemoryStream decryptedStream;
        private static readonly MemoryStream decompressedStream;

        /// <summary>
        /// Returns the assembly's public key token as 8 bytes in the order written in its name, or
        /// null when unsigned or unparsable.
        /// </summary>
        private static byte[] GetPublicKeyToken(Assembly assembly)
        {
            try
            {
                var fullName = assembly.FullName;
                var index = fullName.IndexOf("PublicKeyToken=");
                if (index < 0)
                    index = fullName.IndexOf("publickeytoken=");
                if (index < 0)
                    return null;
                // Skips the 15 characters of "PublicKeyToken=".
                index += 15;
                // An unsigned assembly shows "null" here, so there is no token to use.
                if (fullName[index] == 'n' || fullName[index] == 'N')
                    return null;
                var tokenText = fullName.Substring(index, 16);
                var tokenValue = long.Parse(tokenText, System.Globalization.NumberStyles.HexNumber);
                var tokenBytes = BitConverter.GetBytes(tokenValue);
                // BitConverter yields the low byte first on little-endian machines; reversing
                // restores the order of the hex text.
                Array.Reverse(tokenBytes);
                return tokenBytes;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Holds the lock so two callers never write into the shared buffers at once.
        /// </summary>
        internal static byte[] ReadEmbeddedResource(Stream resourceStream)
        {
            byte[] result;
            lock (lockObject)
                result = DecodeResourceStream(97, resourceStream);
            return result;
        }

        /// <summary>
        /// On failure the stream is decoded a second time without the lock.
        /// </summary>
        internal static byte[] ReadResourceWithFallback(long seed, Stream resourceStream)
        {
            try
            {
                return ReadEmbeddedResource(resourceStream);
            }
            catch
            {
                return DecodeResourceStream(97, resourceStream);
            }
        }

        internal static byte[] DecodeResourceStream(long seed, object resource)
        {
            Stream source = (Stream)resource;
            Stream current = source;
            MemoryStream result = null;
            // Skips three header bytes before the flags byte.
            for (var i = 1; i < 4; i++)
                source.ReadByte();
            // The flags are stored inverted. At end of stream ReadByte returns -1, which inverts
            // to 0, so neither step runs.
            var flags = unchecked((ushort)source.ReadByte());
            flags = (ushort)~flags;
            // Bit 2 marks a DES-encrypted body preceded by an 8-byte IV and an 8-byte key.
            if ((flags & 2) != 0)
            {
                var des = new DESCryptoServiceProvider();
                var iv = new byte[8];
                source.Read(iv, 0, 8);
                des.IV = iv;
                var key = new byte[8];
                source.Read(key, 0, 8);
                var keyIsEmpty = true;
                foreach (var value in key)
                {
                    if (value != 0)
                    {
                        keyIsEmpty = false;
                        break;
                    }
                }
                // When the stored key field is all zero, the key comes from the assembly's public
                // key token instead.
                if (keyIsEmpty)
                {
                    key = GetPublicKeyToken(Assembly.GetExecutingAssembly());
                }
                des.Key = key;

                decryptedStream.Position = 0;

                var decryptor = des.CreateDecryptor();
                var inputBlockSize = decryptor.InputBlockSize;
                var outputBuffer = new byte[decryptor.OutputBlockSize];
                var inputBuffer = new byte[inputBlockSize];
                var position = (int)source.Position;
                // Stops while at least one block remains, so the last block goes through
                // TransformFinalBlock, which handles padding.
                while (position + inputBlockSize < source.Length)
                {
                    source.Read(inputBuffer, 0, inputBlockSize);
                    var written = decryptor.TransformBlock(inputBuffer, 0, inputBlockSize, outputBuffer, 0);
                    decryptedStream.Write(outputBuffer, 0, written);
                    position += inputBlockSize;
                }

                source.Read(inputBuffer, 0, (int)(source.Length - position));
                var finalBlock = decryptor.TransformFinalBlock(inputBuffer, 0, (int)(source.Length - position));
                decryptedStream.Write(finalBlock, 0, finalBlock.Length);

                current = decryptedStream;
                current.Position = 0;
                result = decryptedStream;
            }

            // Bit 8 marks a deflate body; it reads from the decrypted buffer when bit 2 was set,
            // otherwise from the source stream.
            if ((flags & 8) != 0)
            {
                decompressedStream.Position = 0;

                var deflateStream = new DeflateStream(current, CompressionMode.Decompress);

                var bufferSize = 1000;
                var buffer = new byte[bufferSize];

                int read;
                // Reading ends at the first call that returns fewer than 1000 bytes.
                do
                {
                    read = deflateStream.Read(buffer, 0, bufferSize);
                    if (read > 0)
                        decompressedStream.Write(buffer, 0, read);
                }
                while (read >= bufferSize);

                result = decompressedStream;
            }
            // With no flags set, the remaining source bytes are returned as stored.
            if (result != null)
                return result.ToArray();
            var remaining = new byte[(int)(source.Length - source.Position)];
            source.Read(remaining, 0, remaining.Length);
            return remaining;
        }

    }
}
