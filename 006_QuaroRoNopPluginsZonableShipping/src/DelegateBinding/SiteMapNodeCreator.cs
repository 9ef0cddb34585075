namespace DelegateBinding
{
    internal sealed class SiteMapNodeCreator
    {
        /// <summary>
        /// A new, empty menu node.
        /// </summary>
        internal static global::Nop.Web.Framework.Menu.SiteMapNode Invoke()
            => new global::Nop.Web.Framework.Menu.SiteMapNode();
    }
}
