/*
 * Allocates a zero-filled byte array of the given length; a negative length throws.
 */
namespace App.Holders {
    internal sealed class ByteArrayFactory
{
      internal static byte[] CreateByteArray(int length)
{
        return new byte[length];
      }
    }
}
