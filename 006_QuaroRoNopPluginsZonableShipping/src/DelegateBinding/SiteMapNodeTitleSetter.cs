namespace DelegateBinding
{
    internal sealed class SiteMapNodeTitleSetter
    {
        /// <summary>
        /// Sets the node's title.
        /// </summary>
        internal static void InvokeOn(global::Nop.Web.Framework.Menu.SiteMapNode node, string value)
            => node.Title = value;
    }
}
