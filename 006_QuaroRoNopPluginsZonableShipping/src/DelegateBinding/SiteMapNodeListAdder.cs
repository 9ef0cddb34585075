namespace DelegateBinding
{
    internal sealed class SiteMapNodeListAdder
    {
        /// <summary>
        /// Adds a node to a list of nodes.
        /// </summary>
        internal static void InvokeOn(global::System.Collections.Generic.IList<global::Nop.Web.Framework.Menu.SiteMapNode> nodes, global::Nop.Web.Framework.Menu.SiteMapNode node)
            => nodes.Add(node);
    }
}
