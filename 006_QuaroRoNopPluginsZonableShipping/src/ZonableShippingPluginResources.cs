using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.ZonableShipping;

namespace QuaroRo.Nop.Plugins.ZonableShipping
{

    #region Resources

    /// <summary>
    /// Represents the zonable shipping resources
    /// </summary>
    public class ZonableShippingPluginResources : ZonableShippingResources
    {
        public ZonableShippingPluginResources(IResourceService resourceService)
            : base(resourceService)
        {
        }



        /// <summary>
        /// Called by the base resources class; registers every text resource this plugin needs.
        /// </summary>
        protected override void SetupResources()
        {
            // String resources are registered before the labels, which take the library code and
            // plugin system name from the string resources class.
            ZonableShippingStringResources.SetupResources(this);
            ZonableShippingLabelsResources.SetupResources(this, ZonableShippingStringResources.LibraryCode, ZonableShippingStringResources.PluginSystemName);
        }
    }

    #endregion

    #region StringResources

    /// <summary>
    /// Represents zonable shipping string resources
    /// </summary>
    public class ZonableShippingStringResources : ZonableStringResources
    {
        #region Labels

        /// <summary>
        /// Resource key for the configurator label; keep it in step with the stored resource entry.
        /// </summary>
        public const string LabelConfigurator = "QuaroRo.ZonableShipping.Label.Configurator";

        #endregion
    }

    #endregion
}
