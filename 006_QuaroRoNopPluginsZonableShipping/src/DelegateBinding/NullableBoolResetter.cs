namespace DelegateBinding
{
    internal sealed class NullableBoolResetter
    {
        /// <summary>
        /// Leaves the value without a value.
        /// </summary>
        internal static void Reset(ref bool? value)
            => value = default(bool?);
    }
}
