namespace App.Holders {
    /// <summary>
    /// Reader of 003's hidden strings.
    /// </summary>
    internal sealed class StringPool
{
      internal static string ReadString(int offset)
{
        throw new System.NotSupportedException("003's hidden data is not shipped");
      }
    }
}
