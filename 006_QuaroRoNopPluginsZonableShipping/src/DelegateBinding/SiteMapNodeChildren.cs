/*
 * Returns the list from a site map node's ChildNodes property through one static internal method.
 */
namespace DelegateBinding
{
    internal sealed class SiteMapNodeChildren
    {
        /// <summary>
        /// The node's child nodes.
        /// </summary>
        internal static global::System.Collections.Generic.IList<global::Nop.Web.Framework.Menu.SiteMapNode> InvokeOn(global::Nop.Web.Framework.Menu.SiteMapNode node)
            => node.ChildNodes;
    }
}
