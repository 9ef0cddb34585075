using QuaroRo.Plugins.Core.Interfaces.Plugin;

namespace QuaroRo.Nop.Core.Infrastructure
{
    /// <summary>
    ///     Represents the base plugin descriptor.
    /// </summary>
    public abstract class NopBasePluginDescriptor : BasePluginDescriptor, IPluginDescriptor
    {
        #region Properties

        /// <summary>
        ///     Gets the key by which this product is uniquely known.
        /// </summary>
        public abstract string ProductKey { get; }

        #endregion
    }
}
