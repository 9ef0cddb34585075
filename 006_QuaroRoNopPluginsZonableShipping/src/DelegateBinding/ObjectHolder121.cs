namespace DelegateBinding
{
    internal sealed class ObjectHolder121
    {
        /// <summary>
        /// Never assigned here, so the field stays null unless set elsewhere.
        /// </summary>
        internal static readonly object Value;
    }
}
