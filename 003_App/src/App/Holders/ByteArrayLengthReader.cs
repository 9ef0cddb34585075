/*
 * Returns a byte array's element count as a native unsigned integer; a null array throws.
 */
namespace App.Holders {
    internal sealed class ByteArrayLengthReader
{
      internal static System.UIntPtr GetByteLength(byte[] value)
{
        return (nuint)value.Length;
      }
    }
}
