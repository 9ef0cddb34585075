namespace DelegateBinding
{
    internal sealed class NullableDecimalReset
    {
        /// <summary>
        /// Leaves the value without a value.
        /// </summary>
        internal static void Reset(ref decimal? value)
            => value = default(decimal?);
    }
}
