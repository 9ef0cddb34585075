namespace Support
{
    /// <summary>
    /// Reader of this assembly's hidden strings. The data is not shipped, so every read fails.
    /// </summary>
    internal static class StringResourceReader
    {
        internal static string ReadString(int offset)
        => throw new global::System.NotSupportedException("QuaroRo.Nop.Plugins.PropertyTranslator's hidden data is not shipped");
    }
}
