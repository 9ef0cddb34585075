namespace DelegateBinding
{
    internal sealed class RootMenuNodeRouteValue
    {
        /// <summary>
        /// Never assigned here, so the field stays null unless set elsewhere.
        /// </summary>
        internal static readonly object Value;
    }
}
