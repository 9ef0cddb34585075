namespace DelegateBinding
{
    internal sealed class TextReplacer
    {
        /// <summary>
        /// Replaces every occurrence of a text in a string.
        /// </summary>
        internal static string InvokeOn(string value, string oldValue, string newValue)
            => value.Replace(oldValue, newValue);
    }
}
