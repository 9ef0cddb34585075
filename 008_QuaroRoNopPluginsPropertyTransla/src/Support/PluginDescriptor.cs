/*
 * Supplies the plugin's descriptor: its system name, product name and product key, each read from
 * StringResourceReader by a fixed index on every property get.
 */
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using System;

namespace Support
{
    internal sealed class PluginDescriptor : NopBasePluginDescriptor
    {
        /// <summary>
        /// Private, so descriptors are obtained only through Instance.
        /// </summary>
        private PluginDescriptor()
        {
        }

        public static IPluginDescriptor Instance
        {
            get
            {
                // No instance is cached: each read of Instance builds a new descriptor, so two
                // reads never return the same reference.
                return(new PluginDescriptor());
            }
        }

        public override String SystemName
        {
            get
            {
                return(StringResourceReader.ReadString(1430));
            }
        }

        public override String ProductName
        {
            get
            {
                return(StringResourceReader.ReadString(1509));
            }
        }

        public override String ProductKey
        {
            get
            {
                return(StringResourceReader.ReadString(1548));
            }
        }
    }
}
