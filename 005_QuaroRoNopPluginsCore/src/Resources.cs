namespace QuaroRo.Nop.Plugins.Core
{
    /// <summary>
    /// Reader of this assembly's hidden resource strings. The resources are not shipped, so every
    /// read fails.
    /// </summary>
    internal static class Resources
    {
        internal static string GetString(string name)
        => throw new global::System.NotSupportedException("QuaroRo.Nop.Plugins.Core's hidden data is not shipped");
    }
}
