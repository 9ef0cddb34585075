/*
 * Returns the value as a Stream, or null when it is not one.
 */
namespace App.Holders {
    internal sealed class StreamConverter
{
      internal static System.IO.Stream AsStream(object value)
{
        return value as System.IO.Stream;
      }
    }
}
