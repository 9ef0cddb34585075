/*
 * Casts directly to MethodInfo, so a mismatched type throws InvalidCastException instead of
 * yielding null.
 */
namespace App.Holders {
    internal sealed class MethodInfoConverter
{
      internal static System.Reflection.MethodInfo AsMethodInfo(object value)
{
        return (System.Reflection.MethodInfo)value;
      }
    }
}
