/*
 * Returns the value as a PropertyInfo, or null for any other type.
 */
namespace App.Holders {
    internal sealed class PropertyInfoConverter
{
      internal static System.Reflection.PropertyInfo AsPropertyInfo(object value)
{
        return value as System.Reflection.PropertyInfo;
      }
    }
}
