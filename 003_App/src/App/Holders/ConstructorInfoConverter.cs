/*
 * Casts to ConstructorInfo, throwing InvalidCastException for other types; null passes through as
 * null.
 */
namespace App.Holders {
    internal sealed class ConstructorInfoConverter
{
      internal static System.Reflection.ConstructorInfo ToConstructorInfo(object value)
{
        return (System.Reflection.ConstructorInfo)value;
      }
    }
}
