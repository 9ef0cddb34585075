namespace QuaroRo.Plugins.ZonableShipping
{
    /// <summary>
    /// Text keys for admin screens, messages, the activity log and exceptions. Each value is a
    /// lookup key, not display text, so renaming one leaves the text stored under the old key
    /// unused.
    /// </summary>
    public class ZonableStringResources
    {
        /// <summary>
        /// const values are copied into every assembly that reads them when it is compiled, so
        /// changing a value here needs those assemblies rebuilt too.
        /// </summary>
        public const string PluginName = "QuaroRo.ZonableShipping.Label.PluginName";

        public const string ErrorMessageNameIsUsed = "QuaroRo.ZonableShipping.ErrorMessage.NameIsUsed";

        public const string ErrorMessageNameRequired = "QuaroRo.ZonableShipping.ErrorMessage.NameRequired";

        public const string ErrorMessagePositiveWeight = "QuaroRo.ZonableShipping.ErrorMessage.WeightShouldBePositive";

        public const string ErrorMessageNegativePrice = "QuaroRo.ZonableShipping.ErrorMessage.NegativePrice";

        public const string ErrorMessageWeightIsAdded = "QuaroRo.ZonableShipping.ErrorMessage.WeightIsAdded";

        /// <summary>
        /// The four CombinationNotAllowed keys cover country with province and zip, country with
        /// province, country with zip, and country alone.
        /// </summary>
        public const string ErrorMessageCombinationNotAllowedCountryProviceZip = "QuaroRo.ZonableShipping.ErrorMessage.CountryProvinceZip";

        public const string ErrorMessageCombinationNotAllowedCountryProvice = "QuaroRo.ZonableShipping.ErrorMessage.CountryProvince";

        public const string ErrorMessageCombinationNotAllowedCountryZip = "QuaroRo.ZonableShipping.ErrorMessage.CountryZip";

        public const string ErrorMessageCombinationNotAllowedCountry = "QuaroRo.ZonableShipping.ErrorMessage.Country";

        public const string ErrorMessageZipCodeIsNotValid = "QuaroRo.ZonableShipping.ErrorMessage.ZipCodeIsNotValid";

        public const string SuccessMessageDeliveryDatesAdded = "QuaroRo.ZonableShipping.Message.DeliveryDates.Added";

        public const string SuccessMessageDeliveryDatesEdited = "QuaroRo.ZonableShipping.Message.DeliveryDates.Edited";

        public const string SuccessMessageShippingProviderAdded = "QuaroRo.ZonableShipping.Message.ShippingProvider.Added";

        public const string SuccessMessageShippingProviderEdited = "QuaroRo.ZonableShipping.Message.ShippingProvider.Edited";

        public const string TitleAddDeliveryDates = "QuaroRo.ZonableShipping.Title.AddDeliveryDates";

        public const string TitleEditDeliveryDates = "QuaroRo.ZonableShipping.Title.EditDeliveryDates";

        public const string TitleAddShippingProvider = "QuaroRo.ZonableShipping.Title.AddShippingProvider";

        public const string TitleEditShippingProvider = "QuaroRo.ZonableShipping.Title.EditShippingProvider";

        public const string TitleAddProviderWeight = "QuaroRo.ZonableShipping.Title.AddProviderWeight";

        public const string TitleEditProviderWeight = "QuaroRo.ZonableShipping.Title.EditProviderWeight";

        public const string TitleAddProviderZone = "QuaroRo.ZonableShipping.Title.AddProviderZone";

        public const string TitleEditProviderZone = "QuaroRo.ZonableShipping.Title.EditProviderZone";

        public const string TitleWeights = "QuaroRo.ZonableShipping.Title.Weights";

        public const string TitlePrices = "QuaroRo.ZonableShipping.Title.Prices";

        public const string TitleZones = "QuaroRo.ZonableShipping.Title.Zones";

        public const string TitleZone = "QuaroRo.ZonableShipping.Title.Zone";

        public const string TitleCountries = "QuaroRo.ZonableShipping.Title.Countries";

        public const string TitleDeliveryDate = "QuaroRo.ZonableShipping.Title.DeliveryDates";

        public const string TitleShippingProvider = "QuaroRo.ZonableShipping.Title.ShippingProvider";

        public const string TitleShippingProviders = "QuaroRo.ZonableShipping.Title.ShippingProviders";

        public const string TitleCountry = "QuaroRo.ZonableShipping.Title.Country";

        public const string TitleProvinceOrState = "QuaroRo.ZonableShipping.Title.ProvinceOrState";

        public const string TitleZipCode = "QuaroRo.ZonableShipping.Title.ZipCode";

        public const string TitleId = "QuaroRo.ZonableShipping.Title.Id";

        public const string LabelDeliveryDateName = "QuaroRo.ZonableShipping.Label.DeliveryDate.Name";

        public const string LabelShippingProviderName = "QuaroRo.ZonableShipping.Label.ShippingProvider.Name";

        public const string LabelIsActive = "QuaroRo.ZonableShipping.Label.IsActive";

        public const string LabelStores = "QuaroRo.ZonableShipping.Label.Stores";

        public const string LabelPrice = "QuaroRo.ZonableShipping.Label.Prices";

        public const string LabelFreeDelivery = "QuaroRo.ZonableShipping.Label.FreeDelivery";

        /// <summary>
        /// The member name is used as it stands; its value ends in Regions.
        /// </summary>
        public const string LabelRegoins = "QuaroRo.ZonableShipping.Label.Regions";

        public const string LabelMinAmount = "QuaroRo.ZonableShipping.Label.MinAmount";

        public const string LabelPercentageOfItemTotal = "QuaroRo.ZonableShipping.Label.PercentOfItemsTotal";

        /// <summary>
        /// The key ends in To, matching Weight.To, the upper bound of a band.
        /// </summary>
        public const string LabelWeightUpTo = "QuaroRo.ZonableShipping.Label.To";

        public const string TextBackToShippingProviders = "QuaroRo.ZonableShipping.Text.BackToShippingProvider";

        /// <summary>
        /// Key for the hint shown before a zone and a weight have been added.
        /// </summary>
        public const string TextAddZoneAndWeightFirstly = "QuaroRo.ZonableShipping.Text.ToDoAddZoneAndWeightFirstly";

        /// <summary>
        /// From here on the fields are static readonly rather than const, so their values are read
        /// at run time and cannot be used where a constant is required, such as attribute arguments
        /// or switch case labels.
        /// </summary>
        public readonly static string CustomerActivityLabelProviderAdd = "QuaroRo.Plugins.ZonableShipping.CustomerAction.Provider.Add";

        public readonly static string CustomerActivityLabelProviderUpdate = "QuaroRo.Plugins.ZonableShipping.CustomerAction.Provider.Update";

        public readonly static string CustomerActivityLabelProviderDelete = "QuaroRo.Plugins.ZonableShipping.CustomerAction.Provider.Delete";

        public readonly static string CustomerActivityMessageProviderAdd = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Provider.Add";

        public readonly static string CustomerActivityMessageProviderUpdate = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Provider.Update";

        public readonly static string CustomerActivityMessageProviderDelete = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Provider.Delete";

        /// <summary>
        /// Each DeliveryDates activity key has the same value as the matching Provider key.
        /// </summary>
        public readonly static string CustomerActivityMessageDeliveryDatesAdd = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Provider.Add";

        public readonly static string CustomerActivityMessageDeliveryDatesUpdate = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Provider.Update";

        public readonly static string CustomerActivityMessageDeliveryDatesDelete = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Provider.Delete";

        public readonly static string CustomerActivityMessageZoneAdded = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Zone.Added";

        public readonly static string CustomerActivityMessageZoneUpdated = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Zone.Update";

        public readonly static string CustomerActivityMessageZoneDeleted = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Zone.Deleted";

        public readonly static string CustomerActivityMessageZoneRegionAdded = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Zone.Region.Added";

        public readonly static string CustomerActivityMessageZoneRegionDeleted = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Zone.Region.Deleted";

        public readonly static string CustomerActivityMessageWeightAdded = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Weight.Added";

        public readonly static string CustomerActivityMessageWeightUpdated = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Weight.Update";

        public readonly static string CustomerActivityMessageWeightDeleted = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Weight.Deleted";

        public readonly static string CustomerActivityMessageZoneWeightPriceChanged = "QuaroRo.Plugins.ZonableShipping.CustomerActionDetail.Zone.Weight.Price";

        /// <summary>
        /// Exception keys, kept apart from the error message keys used in the admin screens.
        /// </summary>
        public readonly static string ExceptionWeightNonPositive = "QuaroRo.Plugins.ZonableShipping.Exception.Weight.NonPositive";

        public readonly static string ExceptionNameCannotBeEmpty = "QuaroRo.Plugins.ZonableShipping.Exception.Name.CannotBeEmpty";
    }
}
