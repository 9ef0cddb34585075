namespace DelegateBinding
{
    internal sealed class SiteMapNodeControllerSetter
    {
        /// <summary>
        /// Sets the node's controller name.
        /// </summary>
        internal static void InvokeOn(global::Nop.Web.Framework.Menu.SiteMapNode node, string value)
            => node.ControllerName = value;
    }
}
