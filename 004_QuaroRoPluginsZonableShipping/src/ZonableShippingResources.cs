namespace QuaroRo.Plugins.ZonableShipping
{
    using QuaroRo.Plugins.Core;
    using QuaroRo.Plugins.Core.Interfaces.Platform;
    using System.Linq;

    /// <summary>
    /// Registers every administrator-facing string of the plugin with the resource service passed
    /// to the base class.
    /// </summary>
    public class ZonableShippingResources : BasePluginResources
    {
        public ZonableShippingResources(IResourceService resourceService)
            : base(resourceService)
        {
        }

        /// <summary>
        /// Each key from ZonableStringResources is paired with its default English text; a key left
        /// out here has no registered text.
        /// </summary>
        protected override void SetupResources()
        {
            // Delivery date form: name, cutoff time and display order, each with a label and a
            // hint.
            this.AddPluginResource(ZonableStringResources.DeliveryDateNameLabel, "Name");
            this.AddPluginResource(ZonableStringResources.DeliveryDateNameHint, "Name, cutoff time, appears in checkout");

            this.AddPluginResource(ZonableStringResources.DeliveryDateCutoffTimeLabel, "Cutoff time");
            this.AddPluginResource(ZonableStringResources.DeliveryDateCutoffTimeHint, "Daily cutoff time for deliveries");

            this.AddPluginResource(ZonableStringResources.DeliveryDateDisplayOrderLabel, "Display order");
            this.AddPluginResource(ZonableStringResources.DeliveryDateDisplayOrderHint, "Order in which dates will appear in checkout");

            // The zone name and zone display order labels reuse the same words as the delivery
            // date ones but are registered under separate keys.
            this.AddPluginResource(ZonableStringResources.ZoneNameLabel, "Name");
            this.AddPluginResource(ZonableStringResources.ZoneNameHint, "Enter the name of the zone this name is for identification purposes and should give an indication as to what the zone is for so it can be easily identified");

            this.AddPluginResource(ZonableStringResources.ZoneDisplayOrderLabel, "Display order");
            this.AddPluginResource(ZonableStringResources.ZoneDisplayOrderHint, "Enter the display order of this zone, the lower the number the higher in the list this zone will appear");

            this.AddPluginResource(ZonableStringResources.WeightWeightFromLabel, "Weight from");
            this.AddPluginResource(ZonableStringResources.WeightWeightFromHint, "Enter weight from");
            this.AddPluginResource(ZonableStringResources.WeightWeightFromRequired, "Weight from is required");

            this.AddPluginResource(ZonableStringResources.WeightWeightToLabel, "Weight to");
            this.AddPluginResource(ZonableStringResources.WeightWeightToHint, "Enter weight to");
            this.AddPluginResource(ZonableStringResources.WeightWeightToRequired, "Weight to is required");

            // The range message states 0.00 to 99999.99; if the validation limits change, this
            // text has to be changed to match.
            this.AddPluginResource(ZonableStringResources.ZonePriceLabel, "Zone price");
            this.AddPluginResource(ZonableStringResources.ZonePriceHint, "Enter the price for the selected delivery zone and weight range");
            this.AddPluginResource(ZonableStringResources.ZonePriceRequired, "Zone price is required");
            this.AddPluginResource(ZonableStringResources.ZonePriceRange, "Zone price must be between 0.00 and 99999.99");

            this.AddPluginResource(ZonableStringResources.ListsNoDataTitle, "No data available");
            this.AddPluginResource(ZonableStringResources.ListsNoDataBody, "Please ensure that there are no filters applied");

            this.AddPluginResource(ZonableStringResources.ButtonsSave, "Save");
            this.AddPluginResource(ZonableStringResources.ButtonsCancel, "Cancel");
            this.AddPluginResource(ZonableStringResources.ButtonsEdit, "Edit");
            this.AddPluginResource(ZonableStringResources.ButtonsDelete, "Delete");
            this.AddPluginResource(ZonableStringResources.ButtonsAdd, "Add");
            this.AddPluginResource(ZonableStringResources.ButtonsClose, "Close");

            this.AddPluginResource(ZonableStringResources.DateRegionLabel, "Region");
            this.AddPluginResource(ZonableStringResources.DateRegionHint, "Select the region, this maps back to the user's delivery region");
            this.AddPluginResource(ZonableStringResources.DateRegionRequired, "Region is required");

            this.AddPluginResource(ZonableStringResources.ConfirmationDeleteTitle, "Are you sure?");
            this.AddPluginResource(ZonableStringResources.ConfirmationDeleteMessage, "The item(s) selected will be deleted");

            this.AddPluginResource(ZonableStringResources.ErrorsTitle, "There are some errors");
            this.AddPluginResource(ZonableStringResources.ErrorsMessage, "Please review the errors listed below");

            // Tab subtitles come in three forms per tab: the 0 key for none, the 1 key for exactly
            // one, and the X key with {0} replaced by the count, for example "5 zones added".
            this.AddPluginResource(ZonableStringResources.TabsRegionsSubTitle0, "Be the first to add a zone");
            this.AddPluginResource(ZonableStringResources.TabsRegionsSubTitle1, "1 zone added");
            this.AddPluginResource(ZonableStringResources.TabsRegionsSubTitleX, "{0} zones added");

            this.AddPluginResource(ZonableStringResources.TabsDatesSubTitle0, "Be the first to add a date");
            this.AddPluginResource(ZonableStringResources.TabsDatesSubTitle1, "1 date added");
            this.AddPluginResource(ZonableStringResources.TabsDatesSubTitleX, "{0} dates added");

            this.AddPluginResource(ZonableStringResources.TabsWeightsSubTitle0, "Be the first to add a weight");
            this.AddPluginResource(ZonableStringResources.TabsWeightsSubTitle1, "1 weight added");
            this.AddPluginResource(ZonableStringResources.TabsWeightsSubTitleX, "{0} weights added");

            // Short activity labels; the matching messages below carry the details.
            this.AddPluginResource(ZonableStringResources.CustomerActivityLabelProviderAdd, "Add");
            this.AddPluginResource(ZonableStringResources.CustomerActivityLabelProviderUpdate, "Update");
            this.AddPluginResource(ZonableStringResources.CustomerActivityLabelProviderDelete, "Delete");

            // Activity messages are format strings: {0} is the user and {1} the provider, and
            // later placeholders name the date, zone or weight. Callers must pass at least as many
            // arguments as the highest placeholder, or string.Format throws a FormatException.
            this.AddPluginResource(ZonableStringResources.CustomerActivityMessageProviderAdd, "User '{0}' added Zonable Shipping provider '{1}'");
            this.AddPluginResource(ZonableStringResources.CustomerActivityMessageProviderUpdate, "User '{0}' updated Zonable Shipping provider '{1}'");
            this.AddPluginResource(ZonableStringResources.CustomerActivityMessageProviderDelete, "User '{0}' deleted Zonable Shipping provider '{1}'");

            this.AddPluginResource(ZonableStringResources.CustomerActivityMessageDeliveryDatesAdd, "User '{0}' added Zonable Shipping provider '{1}' delivery date '{2}'");
            this.AddPluginResource(ZonableStringResources.CustomerActivityMessageDeliveryDatesUpdate, "User '{0}' updated Zonable Shipping provider '{1}' delivery date '{2}'");
            this.AddPluginResource(ZonableStringResources.CustomerActivityMessageDeliveryDatesDelete, "User '{0}' deleted Zonable Shipping provider '{1}' delivery date '{2}'");

            this.AddPluginResource(ZonableStringResources.CustomerActivityMessageZoneAdded, "User '{0}' added Zonable Shipping provider '{1}' zone '{2}'");
            this.AddPluginResource(ZonableStringResources.CustomerActivityMessageZoneUpdated, "User '{0}' updated Zonable Shipping provider '{1}' zone '{2}'");
            this.AddPluginResource(ZonableStringResources.CustomerActivityMessageZoneDeleted, "User '{0}' deleted Zonable Shipping provider '{1}' zone '{2}'");

            // Zone region messages stop at {2}; the region itself is not part of the text.
            this.AddPluginResource(ZonableStringResources.CustomerActivityMessageZoneRegionAdded, "User '{0}' added Zonable Shipping provider '{1}' zone '{2}' region");
            this.AddPluginResource(ZonableStringResources.CustomerActivityMessageZoneRegionDeleted, "User '{0}' deleted Zonable Shipping provider '{1}' zone '{2}' region");

            // Weight messages take four arguments; the fourth, {3}, is shown in parentheses after
            // the weight name.
            this.AddPluginResource(ZonableStringResources.CustomerActivityMessageWeightAdded, "User '{0}' added Zonable Shipping provider '{1}' weight '{2}' ({3})");
            this.AddPluginResource(ZonableStringResources.CustomerActivityMessageWeightUpdated, "User '{0}' updated Zonable Shipping provider '{1}' weight '{2}' ({3})");
            this.AddPluginResource(ZonableStringResources.CustomerActivityMessageWeightDeleted, "User '{0}' deleted Zonable Shipping provider '{1}' weight '{2}' ({3})");

            // Takes six arguments, {0} to {5}, ending with the new price.
            this.AddPluginResource(ZonableStringResources.CustomerActivityMessageZoneWeightPriceChanged, "User '{0}' changed Zonable Shipping provider '{1}' zone '{2}' weight '{3}' ({4}) price to '{5}'");

            // {0} falls between the two sentences of these exception texts, so the caller supplies
            // the separator, for example a newline.
            this.AddPluginResource(ZonableStringResources.ExceptionWeightNonPositive, "All weights must be positive values.{0}A weight was found for 0 or less.");
            this.AddPluginResource(ZonableStringResources.ExceptionNameCannotBeEmpty, "All weights must have a name.{0}A weight was found with an empty name.");
        }
    }
}
