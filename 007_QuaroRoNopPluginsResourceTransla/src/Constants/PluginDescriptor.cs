/*
 * Identifies the resource translator plugin to its base descriptor through a fixed system name,
 * product name and product key.
 */
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Plugins.Core.Interfaces.Plugin;

namespace Constants
{
    internal sealed class PluginDescriptor : NopBasePluginDescriptor
    {
        /// <summary>
        /// Each read builds a new descriptor, because the constructor is private and nothing is
        /// cached.
        /// </summary>
        public static IPluginDescriptor Instance => new PluginDescriptor();

        #region Constructor

        private PluginDescriptor()
        {
        }

        #endregion

        #region NopBasePluginDescriptor

        public override string SystemName => "QuaroRo.Nop.Plugins.ResourceTranslator";

        public override string ProductName => "ResourceTranslator";

        public override string ProductKey => "nop-translator";

        #endregion
    }
}
