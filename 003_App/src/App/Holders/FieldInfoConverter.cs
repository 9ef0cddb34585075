/*
 * Returns the value as a FieldInfo, or null for any other type.
 */
namespace App.Holders {
    internal sealed class FieldInfoConverter
{
      internal static System.Reflection.FieldInfo AsFieldInfo(object value)
{
        return value as System.Reflection.FieldInfo;
      }
    }
}
