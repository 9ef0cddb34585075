namespace Helpers
{
    using QuaroRo.Nop.Core.Infrastructure;

    internal sealed class QuaroRoPluginDescriptor : NopBasePluginDescriptor
    {
        /// <summary>
        /// Create new instance of a plugin descriptor.
        /// </summary>
        private QuaroRoPluginDescriptor()
        {
        }

        /// <summary>
        /// Create new instance of a plugin descriptor.
        /// </summary>
        public static QuaroRoPluginDescriptor Instance => new QuaroRoPluginDescriptor();

        /// <summary>
        /// Gets the system name.
        /// </summary>
        public override string SystemName => StringTable.ReadString(1);

        /// <summary>
        /// Gets the product name
        /// </summary>
        public override string ProductName => StringTable.ReadString(597);

        /// <summary>
        /// Gets the key for licensing
        /// </summary>
        public override string ProductKey => StringTable.ReadString(620);
    }
}
