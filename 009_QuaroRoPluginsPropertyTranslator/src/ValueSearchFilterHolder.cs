namespace QuaroRo.Plugins.PropertyTranslator
{
    /// <summary>
    /// Holds the value filter that matches any value: no filter and no check for empty values.
    /// </summary>
    internal static class ValueSearchFilterHolder
    {
        internal static ValueSearchFilter Filter => new ValueSearchFilter();
    }
}
