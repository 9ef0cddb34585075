namespace DelegateBinding
{
    internal sealed class SiteMapNodeSystemNameSetter
    {
        /// <summary>
        /// Sets the node's system name.
        /// </summary>
        internal static void InvokeOn(global::Nop.Web.Framework.Menu.SiteMapNode node, string value)
            => node.SystemName = value;
    }
}
