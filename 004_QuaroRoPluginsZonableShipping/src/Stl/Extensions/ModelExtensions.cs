using System.Collections.Generic;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Models;
using QuaroRo.Plugins.ZonableShipping.Services;

namespace Stl.Extensions
{
    /// <summary>
    /// Reads and writes the shipping models through the names the service uses; each method maps
    /// to the model member it names in its summary.
    /// </summary>
    internal static class ModelExtensions
    {
        /// <summary>Item.Id</summary>
        public static Identity Identity(this Item item) => item.Id;

        /// <summary>Item.Id</summary>
        public static void SetId(this Item item, Identity id) => item.Id = id;

        /// <summary>ShippingProvider.AvailableToStores</summary>
        public static List<Store> Stores(this ShippingProvider provider) => provider.AvailableToStores;

        /// <summary>ShippingProvider.AvailableToStores</summary>
        public static void Licenses(this ShippingProvider provider, List<Store> stores) => provider.AvailableToStores = stores;

        /// <summary>Store.Id</summary>
        public static Identity StoreId(this Store store) => store.Id;

        /// <summary>Zone.ShippingProviderId</summary>
        public static Identity Provider(this Zone zone) => zone.ShippingProviderId;

        /// <summary>Zone.MinimumOrderSubtotal</summary>
        public static decimal Price(this Zone zone) => zone.MinimumOrderSubtotal;

        /// <summary>Zone.MinimumOrderSubtotal</summary>
        public static void Price(this Zone zone, decimal value) => zone.MinimumOrderSubtotal = value;

        /// <summary>Zone.FreeShippingTreshhold</summary>
        public static decimal Free(this Zone zone) => zone.FreeShippingTreshhold;

        /// <summary>Zone.FreeShippingTreshhold</summary>
        public static void Free(this Zone zone, decimal value) => zone.FreeShippingTreshhold = value;

        /// <summary>Zone.PercentageOfOrderPrice</summary>
        public static decimal Others(this Zone zone) => zone.PercentageOfOrderPrice;

        /// <summary>Zone.PercentageOfOrderPrice</summary>
        public static void Others(this Zone zone, decimal value) => zone.PercentageOfOrderPrice = value;

        /// <summary>Zone.DeliveryDatesId</summary>
        public static Identity DeliveryDates(this Zone zone) => zone.DeliveryDatesId;

        /// <summary>Weight.ShippingProviderId</summary>
        public static Identity Provider(this Weight weight) => weight.ShippingProviderId;

        /// <summary>Weight.To</summary>
        public static decimal StartingWeight(this Weight weight) => weight.To;

        /// <summary>ZoneRegion.ShippingProviderId</summary>
        public static Identity Provider(this ZoneRegion region) => region.ShippingProviderId;

        /// <summary>ZoneRegion.ShippingProviderId</summary>
        public static void Provider(this ZoneRegion region, Identity shippingProviderId) => region.ShippingProviderId = shippingProviderId;

        /// <summary>ZoneRegion.ZoneId</summary>
        public static Identity Zone(this ZoneRegion region) => region.ZoneId;

        /// <summary>ZoneRegion.CountryId</summary>
        public static Identity Country(this ZoneRegion region) => region.CountryId;

        /// <summary>ZoneRegion.ProvinceId</summary>
        public static Identity RegionRestrictions(this ZoneRegion region) => region.ProvinceId;

        /// <summary>ZoneRegion.AllowedZipCodes</summary>
        public static string Countries(this ZoneRegion region) => region.AllowedZipCodes;

        /// <summary>ZoneWeightPrice.ZoneId</summary>
        public static Identity Zone(this ZoneWeightPrice price) => price.ZoneId;

        /// <summary>ZoneWeightPrice.WeightId</summary>
        public static Identity Weight(this ZoneWeightPrice price) => price.WeightId;

        /// <summary>PrioritizedZoneRegion.ZoneRegion</summary>
        public static ZoneRegion Region(this PrioritizedZoneRegion region) => region.ZoneRegion;

        /// <summary>DeliveryRequest.Weight</summary>
        public static decimal TotalWeight(this DeliveryRequest request) => request.Weight;

        /// <summary>DeliveryRequest.OrderSubTotal</summary>
        public static decimal SubTotal(this DeliveryRequest request) => request.OrderSubTotal;
    }
}
