namespace App.Holders {
    internal sealed class StringConcatenator
{
      /// <summary>
      /// Plain concatenation of two strings.
      /// </summary>
      internal static string Call(string first, string second)
{
        return string.Concat(first, second);
      }
    }
}
