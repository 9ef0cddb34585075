namespace DelegateBinding
{
    internal sealed class SiteMapNodeActionSetter
    {
        /// <summary>
        /// Sets the node's action name.
        /// </summary>
        internal static void InvokeOn(global::Nop.Web.Framework.Menu.SiteMapNode node, string value)
            => node.ActionName = value;
    }
}
