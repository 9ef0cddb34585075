/*
 * Supplies the default English text for the zonable shipping screens, validation messages,
 * activity log entries and exceptions. Each line pairs a key from ZonableStringResources with its
 * text through AddResource, which is inherited from BasePluginResources. The constructor only
 * passes the resource service to the base type. All registrations sit in the SetupResources
 * override, grouped by screen area, so a new key needs both a ZonableStringResources entry and a
 * line here. Several texts (such as "Name", "Add" and "Delete") repeat under different keys, so
 * editing one does not change the others.
 */
namespace QuaroRo.Plugins.ZonableShipping
{
    using QuaroRo.Plugins.Core;
    using QuaroRo.Plugins.Core.Interfaces.Platform;
    using System.Linq;

    /// <summary>
    /// Keeps no fields of its own; all storage and lookup go through the base type and the service
    /// it was given.
    /// </summary>
    public class ZonableShippingResources : BasePluginResources
    {
        /// <summary>
        /// Does nothing beyond forwarding resourceService to BasePluginResources.
        /// </summary>
        public ZonableShippingResources(IResourceService resourceService)
            : base(resourceService)
        {
        }

        /// <summary>
        /// Registers every key in sequence with no branching, so the set of registered keys is
        /// fixed by this method body alone.
        /// </summary>
        protected override void SetupResources()
        {
            // Delivery date fields follow a label-then-hint pattern, and the later zone and weight
            // groups repeat it.
            this.AddResource(ZonableStringResources.LabelDeliveryDateName, "Name");
            this.AddResource(ZonableStringResources.DeliveryDateNameHint, "Name, cutoff time, appears in checkout");

            this.AddResource(ZonableStringResources.DeliveryDateCutoffTimeLabel, "Cutoff time");
            this.AddResource(ZonableStringResources.DeliveryDateCutoffTimeHint, "Daily cutoff time for deliveries");

            this.AddResource(ZonableStringResources.DeliveryDateDisplayOrderLabel, "Display order");
            this.AddResource(ZonableStringResources.DeliveryDateDisplayOrderHint, "Order in which dates will appear in checkout");

            // Reuses the text "Name" from the delivery date label under a separate key, so each
            // screen can be reworded on its own.
            this.AddResource(ZonableStringResources.ZoneNameLabel, "Name");
            this.AddResource(ZonableStringResources.ZoneNameHint, "Enter the name of the zone this name is for identification purposes and should give an indication as to what the zone is for so it can be easily identified");

            this.AddResource(ZonableStringResources.ZoneDisplayOrderLabel, "Display order");
            this.AddResource(ZonableStringResources.ZoneDisplayOrderHint, "Enter the display order of this zone, the lower the number the higher in the list this zone will appear");

            // The weight bounds each have a third, required-field message besides the label and
            // hint.
            this.AddResource(ZonableStringResources.WeightWeightFromLabel, "Weight from");
            this.AddResource(ZonableStringResources.WeightWeightFromHint, "Enter weight from");
            this.AddResource(ZonableStringResources.WeightWeightFromRequired, "Weight from is required");

            // This label key is named LabelWeightUpTo rather than following the WeightWeightTo
            // pattern of its hint and required message, so search for it by that name.
            this.AddResource(ZonableStringResources.LabelWeightUpTo, "Weight to");
            this.AddResource(ZonableStringResources.WeightWeightToHint, "Enter weight to");
            this.AddResource(ZonableStringResources.WeightWeightToRequired, "Weight to is required");

            this.AddResource(ZonableStringResources.ZonePriceLabel, "Zone price");
            this.AddResource(ZonableStringResources.ZonePriceHint, "Enter the price for the selected delivery zone and weight range");
            this.AddResource(ZonableStringResources.ZonePriceRequired, "Zone price is required");
            // The bounds in this message are literal text, not placeholders, so it must be edited
            // by hand if the allowed price range changes.
            this.AddResource(ZonableStringResources.ZonePriceRange, "Zone price must be between 0.00 and 99999.99");

            // Shown when a list is empty; the body text assumes filters are the likely cause.
            this.AddResource(ZonableStringResources.ListsNoDataTitle, "No data available");
            this.AddResource(ZonableStringResources.ListsNoDataBody, "Please ensure that there are no filters applied");

            this.AddResource(ZonableStringResources.ButtonsSave, "Save");
            this.AddResource(ZonableStringResources.ButtonsCancel, "Cancel");
            this.AddResource(ZonableStringResources.ButtonsEdit, "Edit");
            this.AddResource(ZonableStringResources.ButtonsDelete, "Delete");
            this.AddResource(ZonableStringResources.ButtonsAdd, "Add");
            this.AddResource(ZonableStringResources.ButtonsClose, "Close");

            this.AddResource(ZonableStringResources.DateRegionLabel, "Region");
            this.AddResource(ZonableStringResources.DateRegionHint, "Select the region, this maps back to the user's delivery region");
            this.AddResource(ZonableStringResources.DateRegionRequired, "Region is required");

            // Worded for one or many items ("item(s)") so the same text serves single and bulk
            // deletes.
            this.AddResource(ZonableStringResources.ConfirmationDeleteTitle, "Are you sure?");
            this.AddResource(ZonableStringResources.ConfirmationDeleteMessage, "The item(s) selected will be deleted");

            this.AddResource(ZonableStringResources.ErrorsTitle, "There are some errors");
            this.AddResource(ZonableStringResources.ErrorsMessage, "Please review the errors listed below");

            // Each tab subtitle comes in zero, one and many forms so the zero and singular cases
            // read naturally. Only the many form has a placeholder: formatting it with 3 gives "3
            // zones added".
            this.AddResource(ZonableStringResources.TabsRegionsSubTitle0, "Be the first to add a zone");
            this.AddResource(ZonableStringResources.TabsRegionsSubTitle1, "1 zone added");
            this.AddResource(ZonableStringResources.TabsRegionsSubTitleX, "{0} zones added");

            this.AddResource(ZonableStringResources.TabsDatesSubTitle0, "Be the first to add a date");
            this.AddResource(ZonableStringResources.TabsDatesSubTitle1, "1 date added");
            this.AddResource(ZonableStringResources.TabsDatesSubTitleX, "{0} dates added");

            this.AddResource(ZonableStringResources.TabsWeightsSubTitle0, "Be the first to add a weight");
            this.AddResource(ZonableStringResources.TabsWeightsSubTitle1, "1 weight added");
            this.AddResource(ZonableStringResources.TabsWeightsSubTitleX, "{0} weights added");

            // Short action labels kept apart from the button texts of the same wording.
            this.AddResource(ZonableStringResources.CustomerActivityLabelProviderAdd, "Add");
            this.AddResource(ZonableStringResources.CustomerActivityLabelProviderUpdate, "Update");
            this.AddResource(ZonableStringResources.CustomerActivityLabelProviderDelete, "Delete");

            // Activity messages are format strings: {0} is the user and {1} the provider (the
            // delivery date for date messages), and later placeholders name the zone or weight. Callers must pass at least as many
            // arguments as the highest placeholder, or string.Format throws a FormatException.
            this.AddResource(ZonableStringResources.CustomerActivityMessageProviderAdd, "User '{0}' added Zonable Shipping provider '{1}'");
            this.AddResource(ZonableStringResources.CustomerActivityMessageProviderUpdate, "User '{0}' updated Zonable Shipping provider '{1}'");
            this.AddResource(ZonableStringResources.CustomerActivityMessageProviderDelete, "User '{0}' deleted Zonable Shipping provider '{1}'");

            // The delivery date messages take two arguments, and here {1} is the delivery date,
            // not the provider.
            this.AddResource(ZonableStringResources.CustomerActivityMessageDeliveryDatesAdd, "User '{0}' added Zonable Shipping delivery date '{1}'");
            this.AddResource(ZonableStringResources.CustomerActivityMessageDeliveryDatesUpdate, "User '{0}' updated Zonable Shipping delivery date '{1}'");
            this.AddResource(ZonableStringResources.CustomerActivityMessageDeliveryDatesDelete, "User '{0}' deleted Zonable Shipping delivery date '{1}'");

            // Zone messages need three arguments, with {2} filling the zone.
            this.AddResource(ZonableStringResources.CustomerActivityMessageZoneAdded, "User '{0}' added Zonable Shipping provider '{1}' zone '{2}'");
            this.AddResource(ZonableStringResources.CustomerActivityMessageZoneUpdated, "User '{0}' updated Zonable Shipping provider '{1}' zone '{2}'");
            this.AddResource(ZonableStringResources.CustomerActivityMessageZoneDeleted, "User '{0}' deleted Zonable Shipping provider '{1}' zone '{2}'");

            // The region itself has no placeholder, so only the user, provider and zone appear in
            // the logged text.
            this.AddResource(ZonableStringResources.CustomerActivityMessageZoneRegionAdded, "User '{0}' added Zonable Shipping provider '{1}' zone '{2}' region");
            this.AddResource(ZonableStringResources.CustomerActivityMessageZoneRegionDeleted, "User '{0}' deleted Zonable Shipping provider '{1}' zone '{2}' region");

            // Weight messages need four arguments, and {3} is printed in parentheses after the
            // weight in {2}.
            this.AddResource(ZonableStringResources.CustomerActivityMessageWeightAdded, "User '{0}' added Zonable Shipping provider '{1}' weight '{2}' ({3})");
            this.AddResource(ZonableStringResources.CustomerActivityMessageWeightUpdated, "User '{0}' updated Zonable Shipping provider '{1}' weight '{2}' ({3})");
            this.AddResource(ZonableStringResources.CustomerActivityMessageWeightDeleted, "User '{0}' deleted Zonable Shipping provider '{1}' weight '{2}' ({3})");

            // Needs six arguments, indexes 0 to 5, the most of any message here, with the new
            // price in {5}.
            this.AddResource(ZonableStringResources.CustomerActivityMessageZoneWeightPriceChanged, "User '{0}' changed Zonable Shipping provider '{1}' zone '{2}' weight '{3}' ({4}) price to '{5}'");

            // The {0} placeholder sits between the two sentences, so whatever the caller passes
            // for it becomes their separator. For example, passing a space keeps both sentences on
            // one line.
            this.AddResource(ZonableStringResources.ExceptionWeightNonPositive, "All weights must be positive values.{0}A weight was found for 0 or less.");
            this.AddResource(ZonableStringResources.ExceptionNameCannotBeEmpty, "All weights must have a name.{0}A weight was found with an empty name.");
        }
    }
}
