namespace DelegateBinding
{
    internal sealed class SingletonHolder88
    {
        /// <summary>
        /// Sets whether the node is shown.
        /// </summary>
        internal static void InvokeOn(global::Nop.Web.Framework.Menu.SiteMapNode node, bool value)
            => node.Visible = value;
    }
}
