/*
 * Identifies the zonable shipping plugin to the base descriptor machinery by its system name,
 * product name and product key.
 */
using Nop.Core;
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Plugins.Core.Interfaces.Plugin;

namespace DelegateBinding
{
    internal sealed class ShippingPluginDescriptor : NopBasePluginDescriptor
    {
        private ShippingPluginDescriptor()
        {
        }

        /// <summary>
        /// Each read builds a new descriptor, so compare values, not references.
        /// </summary>
        public static IPluginDescriptor Instance => new ShippingPluginDescriptor();

        public override string SystemName => "QuaroRo.ZonableShipping";

        public override string ProductName => "QuaroRo Zonable Shipping";

        public override string ProductKey => "Zonable Shipping Plugin";
    }
}
