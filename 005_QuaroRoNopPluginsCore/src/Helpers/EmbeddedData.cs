namespace Helpers
{
    /// <summary>
    /// Reader of this assembly's hidden values. The data is not shipped, so every read fails.
    /// </summary>
    internal sealed class EmbeddedData
    {
        internal static int ReadInt32(int offset)
        => throw new global::System.NotSupportedException("QuaroRo.Nop.Plugins.Core's hidden data is not shipped");
    }
}
