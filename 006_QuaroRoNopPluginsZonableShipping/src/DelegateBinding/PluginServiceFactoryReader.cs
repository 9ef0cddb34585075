namespace DelegateBinding
{
    internal sealed class PluginServiceFactoryReader
    {
        /// <summary>
        /// The service factory the plugin was built with (a protected member of its base, hence the
    /// reflection).
        /// </summary>
        internal static global::QuaroRo.Nop.Core.Interfaces.ICoreServiceFactory Invoke(global::QuaroRo.Nop.Core.Infrastructure.QuaroRoNopPlugin plugin)
            => (global::QuaroRo.Nop.Core.Interfaces.ICoreServiceFactory)typeof(global::QuaroRo.Nop.Core.Infrastructure.QuaroRoNopPlugin).GetProperty("ServiceFactory", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic).GetValue(plugin);
    }
}
