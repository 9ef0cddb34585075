namespace DelegateBinding
{
    internal sealed class RootMenuNodeUrl
    {
        /// <summary>
        /// Never assigned here, so the field stays null unless set elsewhere.
        /// </summary>
        internal static readonly string Text;
    }
}
