namespace App.Holders {
    internal sealed class MessageFormatter
{
      /// <summary>
      /// Formats a text with two values.
      /// </summary>
      internal static string Call(string format, object first, object second)
{
        return string.Format(format, first, second);
      }
    }
}
