namespace DelegateBinding
{
    internal sealed class InstanceHolder79
    {
        /// <summary>
        /// A new, empty menu node.
        /// </summary>
        internal static global::Nop.Web.Framework.Menu.SiteMapNode Invoke()
            => new global::Nop.Web.Framework.Menu.SiteMapNode();
    }
}
