/*
 * Registers English texts for the resource keys that the zonable shipping plugin shows.
 * ZonableShippingPluginResources extends the library's resource class and overrides
 * SetupResources, which first runs the library's own registrations and then adds this plugin's
 * keys through AddResource with their default texts. ZonableShippingStringResources extends the
 * library's key class, so the one new configurator key sits beside the inherited keys and all of
 * them can be reached through a single type.
 */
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
        /// <summary>
        /// Takes the resource service and hands it to the base class unchanged; this class keeps no
        /// state of its own.
        /// </summary>
        public ZonableShippingPluginResources(IResourceService resourceService)
            : base(resourceService)
        {
        }



        protected override void SetupResources()
        {
            // The library's resources are registered first, then the labels of this plugin.
            base.SetupResources();
            // Uses the key declared in ZonableShippingStringResources below, the only key this
            // plugin defines itself.
            AddResource(ZonableShippingStringResources.LabelConfigurator, "Zonable shipping");
            // Keys of the library that the admin pages of this plugin show and the library does not
            // register.
            AddResource(ZonableStringResources.TitleId, "ID");
            AddResource(ZonableStringResources.LabelShippingProviderName, "Name");
            AddResource(ZonableStringResources.LabelIsActive, "Active");
            AddResource(ZonableStringResources.LabelStores, "Stores");
            AddResource(ZonableStringResources.TitleDeliveryDate, "Delivery dates");
            AddResource(ZonableStringResources.LabelFreeDelivery, "Free delivery from");
            AddResource(ZonableStringResources.LabelMinAmount, "Minimum order subtotal");
            AddResource(ZonableStringResources.LabelPercentageOfItemTotal, "Percent of items total");
            AddResource(ZonableStringResources.LabelPrice, "Price");
            AddResource(ZonableStringResources.LabelRegions, "Regions");
            AddResource(ZonableStringResources.TitleWeights, "Weights");
            AddResource(ZonableStringResources.TitleCountry, "Country");
            AddResource(ZonableStringResources.TitleProvinceOrState, "State / province");
            AddResource(ZonableStringResources.TitleZipCode, "Zip / postal code");
            AddResource(ZonableStringResources.TextAddZoneAndWeightFirstly, "Add a zone and a weight first.");
            // These success messages cover adding delivery dates and adding or editing a shipping
            // provider.
            AddResource(ZonableStringResources.SuccessMessageDeliveryDatesAdded, "The delivery dates have been added.");
            AddResource(ZonableStringResources.SuccessMessageShippingProviderAdded, "The shipping provider has been added.");
            AddResource(ZonableStringResources.SuccessMessageShippingProviderEdited, "The shipping provider has been updated.");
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
        /// Key string for the configurator label; SetupResources registers it with the text
        /// "Zonable shipping".
        /// </summary>
        public const string LabelConfigurator = "QuaroRo.ZonableShipping.Label.Configurator";

        #endregion
    }

    #endregion
}
