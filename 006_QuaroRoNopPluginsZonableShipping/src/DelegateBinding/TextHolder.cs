namespace DelegateBinding
{
    internal sealed class TextHolder
    {
        /// <summary>
        /// Never assigned here, so the field stays null unless set elsewhere.
        /// </summary>
        internal static readonly string Text;
    }
}
