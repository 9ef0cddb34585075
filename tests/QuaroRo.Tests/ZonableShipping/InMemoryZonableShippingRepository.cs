/*
 * Implements the zonable shipping repository in memory, with one list per item kind. A single
 * counter numbers every added item, so ids are unique across all lists and follow insertion order:
 * adding a provider, then a zone, then a weight gives "1", "2" and "3". Add writes the id onto the
 * caller's own object, which is how services and tests learn it. Read methods return new lists,
 * but the items in them are the stored objects themselves, so changing a returned item changes
 * stored data without an update call.
 */
using System.Collections.Generic;
using System.Linq;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Repositories;
using QuaroRo.Plugins.ZonableShipping.Models;

namespace QuaroRo.Tests.ZonableShipping
{
    /// <summary>
    /// Test helper: the 004 repository over lists; every added item gets the next number as id.
    /// </summary>
    internal class InMemoryZonableShippingRepository : IZonableShippingRepository
    {
        /// <summary>
        /// Starts at zero and is shared by all six lists; it never goes back down, even after
        /// deletes.
        /// </summary>
        private int _lastId;
        private readonly List<ShippingProvider> _providers = new();
        private readonly List<DeliveryDates> _dates = new();
        private readonly List<Zone> _zones = new();
        private readonly List<ZoneRegion> _regions = new();
        private readonly List<Weight> _weights = new();
        private readonly List<ZoneWeightPrice> _prices = new();

        private void Add<T>(List<T> list, T item) where T : Item
        {
            item.Id = new Identity((++_lastId).ToString());
            list.Add(item);
        }

        /// <summary>
        /// Returns null when no item matches.
        /// </summary>
        private static T Find<T>(List<T> list, Identity id) where T : Item => list.FirstOrDefault(x => x.Id == id);

        /// <summary>
        /// For an id that is not stored, FindIndex gives -1 and the list indexer then throws
        /// ArgumentOutOfRangeException. Otherwise the stored object is replaced in place and keeps
        /// its position.
        /// </summary>
        private static void Update<T>(List<T> list, T item) where T : Item => list[list.FindIndex(x => x.Id == item.Id)] = item;

        /// <summary>
        /// Removes every match; an unknown id removes nothing and does not throw.
        /// </summary>
        private static void Delete<T>(List<T> list, Identity id) where T : Item => list.RemoveAll(x => x.Id == id);

        public List<ShippingProvider> GetShippingProviders() => _providers.ToList();
        public List<ShippingProvider> GetActiveShippingProviders() => _providers.Where(x => x.IsActive).ToList();
        public ShippingProvider GetShippingProvider(Identity shippingProviderId) => Find(_providers, shippingProviderId);
        public void AddShippingProvider(ShippingProvider shippingProvider) => Add(_providers, shippingProvider);
        public void UpdateShippingProvider(ShippingProvider shippingProvider) => Update(_providers, shippingProvider);
        public void DeleteShippingProvider(Identity shippingProviderId) => Delete(_providers, shippingProviderId);

        public List<DeliveryDates> GetDeliveryDates() => _dates.ToList();
        public DeliveryDates GetDeliveryDate(Identity id) => Find(_dates, id);
        public void AddDeliveryDate(DeliveryDates deliveryDates) => Add(_dates, deliveryDates);
        public void UpdateDeliveryDate(DeliveryDates deliveryDates) => Update(_dates, deliveryDates);
        public void DeleteDeliveryDate(Identity deliveryDatesId) => Delete(_dates, deliveryDatesId);

        public List<Zone> GetZones(Identity shippingProviderId) => _zones.Where(x => x.ShippingProviderId == shippingProviderId).ToList();
        public Zone GetZone(Identity id) => Find(_zones, id);
        /// <summary>
        /// Only the given provider's zones are searched, and the first in insertion order wins;
        /// names are compared exactly.
        /// </summary>
        public Zone GetZoneByName(Identity shippingProviderId, string zoneName) => GetZones(shippingProviderId).FirstOrDefault(x => x.Name == zoneName);
        public void AddZone(Zone zone) => Add(_zones, zone);
        public void UpdateZone(Zone zone) => Update(_zones, zone);
        public void DeleteZone(Identity zoneId) => Delete(_zones, zoneId);

        public void AddZoneRegion(ZoneRegion zoneCountry) => Add(_regions, zoneCountry);
        public void DeleteZoneRegion(Identity zoneRegionId) => Delete(_regions, zoneRegionId);
        public ZoneRegion GetZoneRegion(Identity zoneRegionId) => Find(_regions, zoneRegionId);
        /// <summary>
        /// A region is found only through the provider id it was stored with.
        /// </summary>
        public List<ZoneRegion> GetZoneRegionsByProvider(Identity shippingProviderId) => _regions.Where(x => x.ShippingProviderId == shippingProviderId).ToList();
        public List<ZoneRegion> GetZoneRegionsByCountry(Identity countryId) => _regions.Where(x => x.CountryId == countryId).ToList();
        public List<ZoneRegion> GetZoneRegions(Identity zoneId) => _regions.Where(x => x.ZoneId == zoneId).ToList();
        /// <summary>
        /// Combines the provider filter with an exact country match.
        /// </summary>
        public List<ZoneRegion> GetZoneRegionsForProvider(Identity shippingProviderId, Identity countryId) => GetZoneRegionsByProvider(shippingProviderId).Where(x => x.CountryId == countryId).ToList();

        public List<Weight> GetWeights(Identity shippingProviderId) => _weights.Where(x => x.ShippingProviderId == shippingProviderId).ToList();
        /// <summary>
        /// Matches the argument against each weight's own Id, not against its provider.
        /// </summary>
        public Weight GetWeight(Identity shippingProviderId) => Find(_weights, shippingProviderId);
        /// <summary>
        /// Only an exact match on the To limit counts, and only among this provider's weights.
        /// </summary>
        public Weight GetWeightByUpperLimit(Identity shippingProviderId, decimal to) => GetWeights(shippingProviderId).FirstOrDefault(x => x.To == to);
        public void AddWeight(Weight weight) => Add(_weights, weight);
        public void UpdateWeight(Weight weight) => Update(_weights, weight);
        public void DeleteWeight(Identity weightId) => Delete(_weights, weightId);

        public List<ZoneWeightPrice> GetZoneWeightPrices(Identity shippingProviderId) => _prices.Where(x => x.ShippingProviderId == shippingProviderId).ToList();
        public ZoneWeightPrice GetZoneWeightPrice(Identity id) => Find(_prices, id);

        /// <summary>
        /// Replaces the rows of the provider's weight band with the given prices above zero.
        /// </summary>
        public void UpdateZoneWeightPrice(Identity shippingProviderId, Identity weightId, List<UpdateZonePrice> prices)
        {
            // Every existing row for this provider and weight band is removed first, so zones left
            // out of the new list lose their price.
            _prices.RemoveAll(x => x.ShippingProviderId == shippingProviderId && x.WeightId == weightId);
            // Prices of zero or below are not stored: sending 7 for one zone and 0 for another
            // leaves one row. Each new row gets a fresh id, so row ids change on every update.
            foreach (var price in prices.Where(x => x.Price > 0))
            {
                Add(_prices, new ZoneWeightPrice { ShippingProviderId = shippingProviderId, WeightId = weightId, ZoneId = price.ZoneId, Price = price.Price });
            }
        }
    }
}
