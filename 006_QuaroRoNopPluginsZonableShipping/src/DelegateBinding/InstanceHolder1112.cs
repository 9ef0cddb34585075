namespace DelegateBinding
{
    internal sealed class InstanceHolder1112
    {
        /// <summary>
        /// Sets the node's URL.
        /// </summary>
        internal static void InvokeOn(global::Nop.Web.Framework.Menu.SiteMapNode node, string value)
            => node.Url = value;
    }
}
