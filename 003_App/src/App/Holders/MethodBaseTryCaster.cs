/*
 * Returns the value as a MethodBase, or null for any other type.
 */
namespace App.Holders {
    internal sealed class MethodBaseTryCaster
{
      internal static System.Reflection.MethodBase TryAsMethodBase(object value)
{
        return value as System.Reflection.MethodBase;
      }
    }
}
