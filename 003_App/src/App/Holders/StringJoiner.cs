/*
 * Concatenates four strings in order; null arguments add nothing to the result.
 */
namespace App.Holders {
    internal sealed class StringJoiner
{
      internal static string JoinFour(string first, string second, string third, string fourth)
{
        return first + second + third + fourth;
      }
    }
}
