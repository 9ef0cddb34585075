namespace App.Holders {
    internal sealed class ValueToStringConverter
{
      /// <summary>
      /// Text of a value; a null value throws.
      /// </summary>
      internal static string Invoke(object value)
{
        return value.ToString();
      }
    }
}
