namespace DelegateBinding
{
    internal sealed class InstanceHolder059
    {
        /// <summary>
        /// Plain concatenation of two strings.
        /// </summary>
        internal static string Invoke(string first, string second)
            => string.Concat(first, second);
    }
}
