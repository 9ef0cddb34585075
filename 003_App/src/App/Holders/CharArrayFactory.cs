/*
 * Allocates a char array of the given length, with every element set to '\0'.
 */
namespace App.Holders {
    internal sealed class CharArrayFactory
{
      internal static char[] CreateCharArray(int length)
{
        return new char[length];
      }
    }
}
