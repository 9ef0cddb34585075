namespace DelegateBinding
{
    internal sealed class SiteMapNodeRouteValuesSetter
    {
        /// <summary>
        /// Sets the node's route values.
        /// </summary>
        internal static void InvokeOn(global::Nop.Web.Framework.Menu.SiteMapNode node, global::Microsoft.AspNetCore.Routing.RouteValueDictionary value)
            => node.RouteValues = value;
    }
}
