/*
 * Computes SHA-512 digests. Encrypt returns the 64-byte hash of the input, and ComputeHash returns
 * those same bytes decoded as UTF-8 text.
 */
using System.Security.Cryptography;
using System.Text;

namespace App
{
    internal sealed class Sha512Hasher : IBlobProcessor143
    {
        public string Tag
        {
            get { return "SHA512"; }
        }

        public byte[] Encrypt(byte[] data)
        {
            using (var sha512 = SHA512Managed.Create())
            {
                return sha512.ComputeHash(data);
            }
        }

        public string ComputeHash(byte[] dataToHash)
        {
            return Encoding.UTF8.GetString(Encrypt(dataToHash));
        }
    }
}
