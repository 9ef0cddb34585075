namespace DelegateBinding
{
    internal sealed class SiteMapNodeUrlSetter
    {
        /// <summary>
        /// Sets the node's URL.
        /// </summary>
        internal static void InvokeOn(global::Nop.Web.Framework.Menu.SiteMapNode node, string value)
            => node.Url = value;
    }
}
