namespace DelegateBinding
{
    internal sealed class TextConcatenator
    {
        /// <summary>
        /// Plain concatenation of two strings.
        /// </summary>
        internal static string Invoke(string first, string second)
            => string.Concat(first, second);
    }
}
