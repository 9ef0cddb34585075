namespace DelegateBinding
{
    internal sealed class SiteMapNodeVisibilitySetter
    {
        /// <summary>
        /// Sets whether the node is shown.
        /// </summary>
        internal static void InvokeOn(global::Nop.Web.Framework.Menu.SiteMapNode node, bool value)
            => node.Visible = value;
    }
}
