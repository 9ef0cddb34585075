/*
 * Allocates an object array of the given length, with every slot null.
 */
namespace App.Holders {
    internal sealed class ObjectArrayFactory
{
      internal static object[] CreateObjectArray(int length)
{
        return new object[length];
      }
    }
}
