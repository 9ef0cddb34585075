/*
 * Allocates a string array of the given length, with every element null.
 */
namespace App.Holders {
    internal sealed class StringArrayFactory
{
      internal static string[] CreateStringArray(int length)
{
        return new string[length];
      }
    }
}
