/*
 * Gathers dotted string keys for the plugin's labels, titles, messages, buttons, activity entries
 * and exceptions as named members, so callers refer to a member instead of repeating a literal.
 * The first block is made of const fields sharing the prefix "QuaroRo.ZonableShipping."; the last
 * block is made of static readonly fields sharing "QuaroRo.Plugins.ZonableShipping.", which has an
 * extra "Plugins" segment. Member names and key values do not always match word for word, so
 * searching by one may not find the other.
 */
namespace QuaroRo.Plugins.ZonableShipping
{
    /// <summary>
    /// The class is not static, but every member is static or const, so members are read through
    /// the class name and an instance adds nothing.
    /// </summary>
    public class ZonableStringResources
    {
        /// <summary>
        /// Const values are copied into each assembly compiled against them, so changing a value
        /// here takes effect in another assembly only after that assembly is recompiled.
        /// </summary>
        public const string PluginName = "QuaroRo.ZonableShipping.Label.PluginName";

        /// <summary>
        /// Error message keys share the segment "ErrorMessage" followed by a short description.
        /// </summary>
        public const string ErrorMessageNameIsUsed = "QuaroRo.ZonableShipping.ErrorMessage.NameIsUsed";

        public const string ErrorMessageNameRequired = "QuaroRo.ZonableShipping.ErrorMessage.NameRequired";

        /// <summary>
        /// The value ends in "WeightShouldBePositive", worded differently from the member name.
        /// </summary>
        public const string ErrorMessagePositiveWeight = "QuaroRo.ZonableShipping.ErrorMessage.WeightShouldBePositive";

        public const string ErrorMessageNegativePrice = "QuaroRo.ZonableShipping.ErrorMessage.NegativePrice";

        public const string ErrorMessageWeightIsAdded = "QuaroRo.ZonableShipping.ErrorMessage.WeightIsAdded";

        /// <summary>
        /// These four keys differ only in their final segment, which names the combination
        /// involved: CountryProvinceZip, CountryProvince, CountryZip or Country alone.
        /// </summary>
        public const string ErrorMessageCombinationNotAllowedCountryProvinceZip = "QuaroRo.ZonableShipping.ErrorMessage.CountryProvinceZip";

        public const string ErrorMessageCombinationNotAllowedCountryProvince = "QuaroRo.ZonableShipping.ErrorMessage.CountryProvince";

        public const string ErrorMessageCombinationNotAllowedCountryZip = "QuaroRo.ZonableShipping.ErrorMessage.CountryZip";

        public const string ErrorMessageCombinationNotAllowedCountry = "QuaroRo.ZonableShipping.ErrorMessage.Country";

        public const string ErrorMessageZipCodeIsNotValid = "QuaroRo.ZonableShipping.ErrorMessage.ZipCodeIsNotValid";

        /// <summary>
        /// Success message keys use "Message" followed by the entity and the action, Added or
        /// Edited.
        /// </summary>
        public const string SuccessMessageDeliveryDatesAdded = "QuaroRo.ZonableShipping.Message.DeliveryDates.Added";

        public const string SuccessMessageDeliveryDatesEdited = "QuaroRo.ZonableShipping.Message.DeliveryDates.Edited";

        public const string SuccessMessageShippingProviderAdded = "QuaroRo.ZonableShipping.Message.ShippingProvider.Added";

        public const string SuccessMessageShippingProviderEdited = "QuaroRo.ZonableShipping.Message.ShippingProvider.Edited";

        /// <summary>
        /// Title keys come in Add and Edit pairs for delivery dates, shipping providers, provider
        /// weights and provider zones.
        /// </summary>
        public const string TitleAddDeliveryDates = "QuaroRo.ZonableShipping.Title.AddDeliveryDates";

        public const string TitleEditDeliveryDates = "QuaroRo.ZonableShipping.Title.EditDeliveryDates";

        public const string TitleAddShippingProvider = "QuaroRo.ZonableShipping.Title.AddShippingProvider";

        public const string TitleEditShippingProvider = "QuaroRo.ZonableShipping.Title.EditShippingProvider";

        public const string TitleAddProviderWeight = "QuaroRo.ZonableShipping.Title.AddProviderWeight";

        public const string TitleEditProviderWeight = "QuaroRo.ZonableShipping.Title.EditProviderWeight";

        public const string TitleAddProviderZone = "QuaroRo.ZonableShipping.Title.AddProviderZone";

        public const string TitleEditProviderZone = "QuaroRo.ZonableShipping.Title.EditProviderZone";

        /// <summary>
        /// Single-word title keys for list and column headings follow, each under "Title".
        /// </summary>
        public const string TitleWeights = "QuaroRo.ZonableShipping.Title.Weights";

        public const string TitlePrices = "QuaroRo.ZonableShipping.Title.Prices";

        public const string TitleZones = "QuaroRo.ZonableShipping.Title.Zones";

        public const string TitleZone = "QuaroRo.ZonableShipping.Title.Zone";

        public const string TitleCountries = "QuaroRo.ZonableShipping.Title.Countries";

        /// <summary>
        /// The member name is singular, but the value ends in the plural "DeliveryDates".
        /// </summary>
        public const string TitleDeliveryDate = "QuaroRo.ZonableShipping.Title.DeliveryDates";

        public const string TitleShippingProvider = "QuaroRo.ZonableShipping.Title.ShippingProvider";

        public const string TitleShippingProviders = "QuaroRo.ZonableShipping.Title.ShippingProviders";

        public const string TitleCountry = "QuaroRo.ZonableShipping.Title.Country";

        public const string TitleProvinceOrState = "QuaroRo.ZonableShipping.Title.ProvinceOrState";

        public const string TitleZipCode = "QuaroRo.ZonableShipping.Title.ZipCode";

        public const string TitleId = "QuaroRo.ZonableShipping.Title.Id";

        /// <summary>
        /// Label keys put the entity before the field, as in "Label.DeliveryDate.Name".
        /// </summary>
        public const string LabelDeliveryDateName = "QuaroRo.ZonableShipping.Label.DeliveryDate.Name";

        public const string LabelShippingProviderName = "QuaroRo.ZonableShipping.Label.ShippingProvider.Name";

        public const string LabelIsActive = "QuaroRo.ZonableShipping.Label.IsActive";

        public const string LabelStores = "QuaroRo.ZonableShipping.Label.Stores";

        /// <summary>
        /// The member name is singular, but the value ends in "Prices".
        /// </summary>
        public const string LabelPrice = "QuaroRo.ZonableShipping.Label.Prices";

        public const string LabelFreeDelivery = "QuaroRo.ZonableShipping.Label.FreeDelivery";

        public const string LabelRegions = "QuaroRo.ZonableShipping.Label.Regions";

        public const string LabelMinAmount = "QuaroRo.ZonableShipping.Label.MinAmount";

        /// <summary>
        /// The value ends in "PercentOfItemsTotal", not the member's wording.
        /// </summary>
        public const string LabelPercentageOfItemTotal = "QuaroRo.ZonableShipping.Label.PercentOfItemsTotal";

        /// <summary>
        /// The value ends in just "Label.To", while the member name says WeightUpTo.
        /// </summary>
        public const string LabelWeightUpTo = "QuaroRo.ZonableShipping.Label.To";

        /// <summary>
        /// The value ends in the singular "BackToShippingProvider", unlike the plural member name.
        /// </summary>
        public const string TextBackToShippingProviders = "QuaroRo.ZonableShipping.Text.BackToShippingProvider";

        public const string TextAddZoneAndWeightFirstly = "QuaroRo.ZonableShipping.Text.ToDoAddZoneAndWeightFirstly";

        /// <summary>
        /// Field keys from here on put the entity and field first, then a final segment of Label,
        /// Hint or Required.
        /// </summary>
        public const string DeliveryDateNameHint = "QuaroRo.ZonableShipping.DeliveryDate.Name.Hint";

        public const string DeliveryDateCutoffTimeLabel = "QuaroRo.ZonableShipping.DeliveryDate.CutoffTime.Label";

        public const string DeliveryDateCutoffTimeHint = "QuaroRo.ZonableShipping.DeliveryDate.CutoffTime.Hint";

        public const string DeliveryDateDisplayOrderLabel = "QuaroRo.ZonableShipping.DeliveryDate.DisplayOrder.Label";

        public const string DeliveryDateDisplayOrderHint = "QuaroRo.ZonableShipping.DeliveryDate.DisplayOrder.Hint";

        public const string ZoneNameLabel = "QuaroRo.ZonableShipping.Zone.Name.Label";

        public const string ZoneNameHint = "QuaroRo.ZonableShipping.Zone.Name.Hint";

        public const string ZoneDisplayOrderLabel = "QuaroRo.ZonableShipping.Zone.DisplayOrder.Label";

        public const string ZoneDisplayOrderHint = "QuaroRo.ZonableShipping.Zone.DisplayOrder.Hint";

        /// <summary>
        /// The From field has Label, Hint and Required keys, while the To field below has only Hint
        /// and Required.
        /// </summary>
        public const string WeightWeightFromLabel = "QuaroRo.ZonableShipping.Weight.From.Label";

        public const string WeightWeightFromHint = "QuaroRo.ZonableShipping.Weight.From.Hint";

        public const string WeightWeightFromRequired = "QuaroRo.ZonableShipping.Weight.From.Required";

        public const string WeightWeightToHint = "QuaroRo.ZonableShipping.Weight.To.Hint";

        public const string WeightWeightToRequired = "QuaroRo.ZonableShipping.Weight.To.Required";

        /// <summary>
        /// Zone price keys add a Range segment beside Label, Hint and Required.
        /// </summary>
        public const string ZonePriceLabel = "QuaroRo.ZonableShipping.ZonePrice.Label";

        public const string ZonePriceHint = "QuaroRo.ZonableShipping.ZonePrice.Hint";

        public const string ZonePriceRequired = "QuaroRo.ZonableShipping.ZonePrice.Required";

        public const string ZonePriceRange = "QuaroRo.ZonableShipping.ZonePrice.Range";

        /// <summary>
        /// Keys for an empty list, split into a title and a body.
        /// </summary>
        public const string ListsNoDataTitle = "QuaroRo.ZonableShipping.Lists.NoData.Title";

        public const string ListsNoDataBody = "QuaroRo.ZonableShipping.Lists.NoData.Body";

        /// <summary>
        /// Button caption keys, one per action, under the "Buttons" segment.
        /// </summary>
        public const string ButtonsSave = "QuaroRo.ZonableShipping.Buttons.Save";

        public const string ButtonsCancel = "QuaroRo.ZonableShipping.Buttons.Cancel";

        public const string ButtonsEdit = "QuaroRo.ZonableShipping.Buttons.Edit";

        public const string ButtonsDelete = "QuaroRo.ZonableShipping.Buttons.Delete";

        public const string ButtonsAdd = "QuaroRo.ZonableShipping.Buttons.Add";

        public const string ButtonsClose = "QuaroRo.ZonableShipping.Buttons.Close";

        /// <summary>
        /// DateRegion keys follow the same Label, Hint and Required pattern as the field keys
        /// above.
        /// </summary>
        public const string DateRegionLabel = "QuaroRo.ZonableShipping.DateRegion.Label";

        public const string DateRegionHint = "QuaroRo.ZonableShipping.DateRegion.Hint";

        public const string DateRegionRequired = "QuaroRo.ZonableShipping.DateRegion.Required";

        /// <summary>
        /// Delete confirmation keys, split into a title and a message.
        /// </summary>
        public const string ConfirmationDeleteTitle = "QuaroRo.ZonableShipping.Confirmation.Delete.Title";

        public const string ConfirmationDeleteMessage = "QuaroRo.ZonableShipping.Confirmation.Delete.Message";

        /// <summary>
        /// Generic error keys, split into a title and a message.
        /// </summary>
        public const string ErrorsTitle = "QuaroRo.ZonableShipping.Errors.Title";

        public const string ErrorsMessage = "QuaroRo.ZonableShipping.Errors.Message";

        /// <summary>
        /// Each tab has three subtitle keys that differ only in the final segment 0, 1 or X.
        /// </summary>
        public const string TabsRegionsSubTitle0 = "QuaroRo.ZonableShipping.Tabs.Regions.SubTitle.0";

        public const string TabsRegionsSubTitle1 = "QuaroRo.ZonableShipping.Tabs.Regions.SubTitle.1";

        public const string TabsRegionsSubTitleX = "QuaroRo.ZonableShipping.Tabs.Regions.SubTitle.X";

        public const string TabsDatesSubTitle0 = "QuaroRo.ZonableShipping.Tabs.Dates.SubTitle.0";

        public const string TabsDatesSubTitle1 = "QuaroRo.ZonableShipping.Tabs.Dates.SubTitle.1";

        public const string TabsDatesSubTitleX = "QuaroRo.ZonableShipping.Tabs.Dates.SubTitle.X";

        public const string TabsWeightsSubTitle0 = "QuaroRo.ZonableShipping.Tabs.Weights.SubTitle.0";

        public const string TabsWeightsSubTitle1 = "QuaroRo.ZonableShipping.Tabs.Weights.SubTitle.1";

        public const string TabsWeightsSubTitleX = "QuaroRo.ZonableShipping.Tabs.Weights.SubTitle.X";

        /// <summary>
        /// Static readonly values are read at run time, so changing one needs no recompiling of
        /// callers. They cannot be used where C# requires a constant, such as attribute arguments
        /// or switch case labels.
        /// </summary>
        public readonly static string CustomerActivityLabelProviderAdd = "QuaroRo.Plugins.ZonableShipping.CustomerAction.Provider.Add";

        public readonly static string CustomerActivityLabelProviderUpdate = "QuaroRo.Plugins.ZonableShipping.CustomerAction.Provider.Update";

        public readonly static string CustomerActivityLabelProviderDelete = "QuaroRo.Plugins.ZonableShipping.CustomerAction.Provider.Delete";

        /// <summary>
        /// Provider detail keys cover Add, Update and Delete, matching the three label keys above.
        /// </summary>
        public readonly static string CustomerActivityMessageProviderAdd = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Provider.Add";

        public readonly static string CustomerActivityMessageProviderUpdate = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Provider.Update";

        public readonly static string CustomerActivityMessageProviderDelete = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Provider.Delete";

        /// <summary>
        /// Delivery dates detail keys use the same Add, Update and Delete endings as the provider
        /// keys.
        /// </summary>
        public readonly static string CustomerActivityMessageDeliveryDatesAdd = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.DeliveryDates.Add";

        public readonly static string CustomerActivityMessageDeliveryDatesUpdate = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.DeliveryDates.Update";

        public readonly static string CustomerActivityMessageDeliveryDatesDelete = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.DeliveryDates.Delete";

        /// <summary>
        /// Zone keys mix endings: Added and Deleted, but plain Update for the updated case.
        /// </summary>
        public readonly static string CustomerActivityMessageZoneAdded = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Zone.Added";

        /// <summary>
        /// The member says Updated while the value ends in "Zone.Update".
        /// </summary>
        public readonly static string CustomerActivityMessageZoneUpdated = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Zone.Update";

        public readonly static string CustomerActivityMessageZoneDeleted = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Zone.Deleted";

        /// <summary>
        /// Zone region keys cover only Added and Deleted; no update key is declared.
        /// </summary>
        public readonly static string CustomerActivityMessageZoneRegionAdded = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Zone.Region.Added";

        public readonly static string CustomerActivityMessageZoneRegionDeleted = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Zone.Region.Deleted";

        /// <summary>
        /// Weight keys repeat the zone pattern of Added, Update and Deleted.
        /// </summary>
        public readonly static string CustomerActivityMessageWeightAdded = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Weight.Added";

        /// <summary>
        /// The member says Updated while the value ends in "Weight.Update".
        /// </summary>
        public readonly static string CustomerActivityMessageWeightUpdated = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Weight.Update";

        public readonly static string CustomerActivityMessageWeightDeleted = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Weight.Deleted";

        /// <summary>
        /// The value ends in "Zone.Weight.Price", without the word Changed from the member name.
        /// </summary>
        public readonly static string CustomerActivityMessageZoneWeightPriceChanged = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Zone.Weight.Price";

        /// <summary>
        /// Exception keys use the segment "Exception" followed by the subject and the rule, as in
        /// "Weight.NonPositive".
        /// </summary>
        public readonly static string ExceptionWeightNonPositive = "QuaroRo.Plugins.ZonableShipping.Exception.Weight.NonPositive";

        public readonly static string ExceptionNameCannotBeEmpty = "QuaroRo.Plugins.ZonableShipping.Exception.Name.CannotBeEmpty";
    }
}
