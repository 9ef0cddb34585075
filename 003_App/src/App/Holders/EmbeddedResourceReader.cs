namespace App.Holders {
    /// <summary>
    /// Reader of 003's hidden numbers.
    /// </summary>
    internal sealed class EmbeddedResourceReader
{
      internal static int ReadInt32(int offset)
{
        throw new System.NotSupportedException("003's hidden data is not shipped");
      }
    }
}
