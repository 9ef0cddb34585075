namespace QuaroRo.Nop.Plugins.Core
{
    /// <summary>
    /// This assembly's hidden resource strings. The resources are not shipped, so every read fails.
    /// </summary>
    internal static class Resource
    {
        internal static string SystemPluginName
        => throw new global::System.NotSupportedException("QuaroRo.Nop.Plugins.Core's hidden data is not shipped");

        internal static string SystemCoreName
        => throw new global::System.NotSupportedException("QuaroRo.Nop.Plugins.Core's hidden data is not shipped");
    }
}
