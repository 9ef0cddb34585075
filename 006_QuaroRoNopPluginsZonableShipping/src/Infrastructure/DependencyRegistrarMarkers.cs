namespace QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure
{
    /// <summary>
    /// Names under which the plugin's services are registered with Autofac.
    /// </summary>
    public static class DependencyRegistrarMarkers
    {
        /// <summary>
        /// The plugin's data context is registered under this name, and its repositories ask for
        /// the context by it.
        /// </summary>
        public const string ZONABLE_SHIPPING_OBJECT_CONTEXT_NAME = "nop_object_context_zonable_shipping";
    }
}
