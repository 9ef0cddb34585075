/*
 * Concatenates the string forms of two objects, treating null as an empty string.
 */
namespace App.Holders {
    internal sealed class ObjectConcatenator
{
      internal static string ConcatenateObjects(object first, object second)
{
        return string.Concat(first, second);
      }
    }
}
