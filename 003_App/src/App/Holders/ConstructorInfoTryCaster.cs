/*
 * Returns the value as a ConstructorInfo, or null when it is any other type.
 */
namespace App.Holders {
    internal sealed class ConstructorInfoTryCaster
{
      internal static System.Reflection.ConstructorInfo TryAsConstructorInfo(object value)
{
        return value as System.Reflection.ConstructorInfo;
      }
    }
}
