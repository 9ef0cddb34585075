using QuaroRo.Plugins.Core.Interfaces.Plugin;
using Nop.Web.Framework;

namespace QuaroRo.Nop.Core.Infrastructure
{
    /// <summary>
    ///     Represents the base plugin descriptor.
    /// </summary>
    public abstract class BasePluginDescriptor : IBasePluginDescriptor
    {
        #region Fields

        private readonly string _productVersion;

        #endregion Fields

        /// <summary>
        ///     Initializes a new instance of the <see cref="BasePluginDescriptor" /> class.
        /// </summary>
        protected BasePluginDescriptor()
        {
            // Captured once at construction, so PlatformVersion reports the nopCommerce version
            // the plugin was built against.
            _productVersion = NopVersion.CURRENT_VERSION;
        }

        /// <summary>
        ///     Gets the system name of the designed for use platform: nop-commerce or wordpress
        /// </summary>
        public string PlatformName => "Nop";

        /// <summary>
        ///     Gets the version of the designed for use platform.
        /// </summary>
        public string PlatformVersion => _productVersion;

        /// <summary>
        ///     Gets the system name of a target product.
        /// </summary>
        public abstract string SystemName { get; }

        /// <summary>
        ///     Gets the name of product it is designed for used.
        /// </summary>
        public abstract string ProductName { get; }
    }
}
