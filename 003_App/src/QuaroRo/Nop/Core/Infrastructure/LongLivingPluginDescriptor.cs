using QuaroRo.Plugins.Core.Interfaces.Plugin;

namespace QuaroRo.Nop.Core.Infrastructure
{
    /// <summary>
    /// A settable descriptor carrying the same four values as BasePluginDescriptor, for holding
    /// descriptor data apart from a plugin instance, where every value may stay null until
    /// assigned.
    /// </summary>
    public class LongLivingPluginDescriptor : IBasePluginDescriptor
    {
        #region Properties

        /// <summary>
        /// Gets the system name of the designed for use platform: nop-commerce or wordpress
        /// </summary>
        public string PlatformName { get; set; }

        /// <summary>
        /// Gets the version of the designed for use platform.
        /// </summary>
        public string PlatformVersion { get; set; }

        /// <summary>
        /// Gets the system name of a target product.
        /// </summary>
        public string SystemName { get; set; }

        /// <summary>
        /// Gets the name of product it is designed for used.
        /// </summary>
        public string ProductName { get; set; }

        #endregion Properties
    }
}
