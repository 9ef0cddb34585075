/*
 * Casts to MethodBase; other types throw InvalidCastException, and null stays null.
 */
namespace App.Holders {
    internal sealed class MethodBaseConverter
{
      internal static System.Reflection.MethodBase ToMethodBase(object value)
{
        return (System.Reflection.MethodBase)value;
      }
    }
}
