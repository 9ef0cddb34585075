/*
 * Wraps another IZonableShippingRepository and adds a count cap on top of it, delegating all the
 * real storage work to that inner repository. Add methods check how many matching items the inner
 * repository already holds and throw instead of adding once that count reaches the cap. List
 * getters return only the first cap items. Single-item getters use FindSingleById to confirm that
 * the item lies within that visible window of its list. Deletes and updates pass straight through
 * with no check.
 */
using System.Collections.Generic;
using System.Linq;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Repositories;
using QuaroRo.Plugins.ZonableShipping.Models;

namespace Embedded
{
    internal sealed class ZonableShippingRepository :
            IZonableShippingRepository,
            IShippingProviderRepository,
            IZoneRepository,
            IZoneRegionRepository,
            IZonePriceRepository,
            IDeliveryDateRepository,
            IWeightsRepository
    {
        private readonly IZonableShippingRepository _zonableShippingRepository;
        /// <summary>
        /// Read once per instance from EmbeddedBlobReader by the field initializer, before the
        /// constructor body runs. With a cap of zero, every Add throws because any count is &gt;=
        /// 0, every list getter returns an empty list, and FindSingleById throws for any item it
        /// finds.
        /// </summary>
        private readonly int _queryLimit = EmbeddedBlobReader.ReadInt32(512);

        /// <summary>
        /// The inner repository is stored as given; a null argument only fails when a method first
        /// calls through it.
        /// </summary>
        public ZonableShippingRepository(IZonableShippingRepository zonableShippingRepository)
        {
            _zonableShippingRepository = zonableShippingRepository;
        }

        public void AddDeliveryDate(DeliveryDates deliveryDates)
        {
            // The count comes from the full inner list, not a capped one, and the check runs
            // before delegating, so a refused add leaves the inner repository unchanged. For
            // example, with a cap of 50 and 50 dates stored, the 51st add throws.
            if (_zonableShippingRepository.GetDeliveryDates().Count >= _queryLimit)
            {
                throw ExceptionFactory.Create();
            }
            _zonableShippingRepository.AddDeliveryDate(deliveryDates);
        }

        public void AddShippingProvider(ShippingProvider shippingProvider)
        {
            // Providers are counted across the whole store, unlike weights, zones and regions,
            // which are counted per provider.
            if (_zonableShippingRepository.GetShippingProviders().Count >= _queryLimit)
            {
                throw ExceptionFactory.Create();
            }
            _zonableShippingRepository.AddShippingProvider(shippingProvider);
        }

        public void AddWeight(Weight weight)
        {
            // The weight cap counts per shipping provider, not across all providers, so
            // weight.ShippingProviderId must be set.
            if (_zonableShippingRepository.GetWeights(weight.ShippingProviderId).Count >= _queryLimit)
            {
                throw ExceptionFactory.Create();
            }
            _zonableShippingRepository.AddWeight(weight);
        }

        public void AddZone(Zone zone)
        {
            // Zones are counted per provider, so zone.ShippingProviderId must be set for the check
            // to count the right list.
            if (_zonableShippingRepository.GetZones(zone.ShippingProviderId).Count >= _queryLimit)
            {
                throw ExceptionFactory.Create();
            }
            _zonableShippingRepository.AddZone(zone);
        }

        public void AddZoneRegion(ZoneRegion zoneCountry)
        {
            // Regions are counted across every zone of the provider, so
            // ShippingProviderId must be set.
            if (_zonableShippingRepository.GetZoneRegionsByProvider(zoneCountry.ShippingProviderId).Count >= _queryLimit)
            {
                throw ExceptionFactory.Create();
            }
            _zonableShippingRepository.AddZoneRegion(zoneCountry);
        }

        /// <summary>
        /// Deletes are never capped, and removing an item can bring a full list back under the cap,
        /// which lets the next Add through.
        /// </summary>
        public void DeleteDeliveryDate(Identity deliveryDatesId)
        {
            _zonableShippingRepository.DeleteDeliveryDate(deliveryDatesId);
        }

        public void DeleteShippingProvider(Identity shippingProviderId)
        {
            _zonableShippingRepository.DeleteShippingProvider(shippingProviderId);
        }

        public void DeleteWeight(Identity weightId)
        {
            _zonableShippingRepository.DeleteWeight(weightId);
        }

        public void DeleteZone(Identity zoneId)
        {
            _zonableShippingRepository.DeleteZone(zoneId);
        }

        public void DeleteZoneRegion(Identity zoneRegionId)
        {
            _zonableShippingRepository.DeleteZoneRegion(zoneRegionId);
        }

        public List<ShippingProvider> GetActiveShippingProviders()
        {
            // The list is truncated before it is filtered, so only the first cap providers are
            // considered. For example, with a cap of 3 and providers [inactive, inactive,
            // inactive, active], the result is empty.
            return _zonableShippingRepository.GetShippingProviders().Take(_queryLimit).Where(x => x.IsActive).ToList();
        }

        public DeliveryDates GetDeliveryDate(Identity id)
        {
            // Delivery dates and providers are searched in their full lists directly, because
            // these lists are not grouped by provider.
            return FindSingleById(_zonableShippingRepository.GetDeliveryDates(), id);
        }

        public List<DeliveryDates> GetDeliveryDates()
        {
            return _zonableShippingRepository.GetDeliveryDates().Take(_queryLimit).ToList();
        }

        public ShippingProvider GetShippingProvider(Identity shippingProviderId)
        {
            return FindSingleById(_zonableShippingRepository.GetShippingProviders(), shippingProviderId);
        }

        public List<ShippingProvider> GetShippingProviders()
        {
            return _zonableShippingRepository.GetShippingProviders().Take(_queryLimit).ToList();
        }

        public Weight GetWeight(Identity weightId)
        {
            // The inner lookup serves only to learn the weight's provider and to return null for
            // an unknown id. The value returned comes from the provider's weight list, so a weight
            // beyond the first cap entries there throws.
            var weight = _zonableShippingRepository.GetWeight(weightId);
            if (weight == null)
            {
                return null;
            }
            return FindSingleById(_zonableShippingRepository.GetWeights(weight.ShippingProviderId), weightId);
        }

        public Weight GetWeightByUpperLimit(Identity shippingProviderId, decimal to)
        {
            // Same two-step lookup as GetWeight, except the found weight's own Id is used for the
            // confirming search.
            var weight = _zonableShippingRepository.GetWeightByUpperLimit(shippingProviderId, to);
            if (weight == null)
            {
                return null;
            }
            return FindSingleById(_zonableShippingRepository.GetWeights(weight.ShippingProviderId), weight.Id);
        }

        public List<Weight> GetWeights(Identity shippingProviderId)
        {
            return _zonableShippingRepository.GetWeights(shippingProviderId).Take(_queryLimit).ToList();
        }

        public Zone GetZone(Identity id)
        {
            var zone = _zonableShippingRepository.GetZone(id);
            if (zone == null)
            {
                return null;
            }

            return FindSingleById(_zonableShippingRepository.GetZones(zone.ShippingProviderId), id);
        }

        public Zone GetZoneByName(Identity shippingProviderId, string zoneName)
        {
            var zone = _zonableShippingRepository.GetZoneByName(shippingProviderId, zoneName);
            if (zone == null)
            {
                return null;
            }

            return FindSingleById(_zonableShippingRepository.GetZones(zone.ShippingProviderId), zone.Id);
        }

        public ZoneRegion GetZoneRegion(Identity zoneRegionId)
        {
            var zoneCountry = _zonableShippingRepository.GetZoneRegion(zoneRegionId);
            if (zoneCountry == null)
            {
                return null;
            }

            return FindSingleById(_zonableShippingRepository.GetZoneRegionsByProvider(zoneCountry.ShippingProviderId), zoneRegionId);
        }

        public List<ZoneRegion> GetZoneRegions(Identity zoneId)
        {
            // An unknown zone gives null, while a known zone with no regions gives an empty list,
            // so callers must handle both.
            if (_zonableShippingRepository.GetZone(zoneId) == null)
            {
                return null;
            }
            return _zonableShippingRepository.GetZoneRegions(zoneId).Take(_queryLimit).ToList();
        }

        public List<ZoneRegion> GetZoneRegionsByProvider(Identity shippingProviderId)
        {
            return _zonableShippingRepository.GetZoneRegionsByProvider(shippingProviderId).Take(_queryLimit).ToList();
        }

        public List<ZoneRegion> GetZoneRegionsByCountry(Identity countryId)
        {
            return _zonableShippingRepository.GetZoneRegionsByCountry(countryId).Take(_queryLimit).ToList();
        }

        public List<ZoneRegion> GetZoneRegionsForProvider(Identity shippingProviderId, Identity countryId)
        {
            return _zonableShippingRepository.GetZoneRegionsForProvider(shippingProviderId, countryId).Take(_queryLimit).ToList();
        }

        public List<Zone> GetZones(Identity shippingProviderId)
        {
            return _zonableShippingRepository.GetZones(shippingProviderId).Take(_queryLimit).ToList();
        }

        public ZoneWeightPrice GetZoneWeightPrice(Identity id)
        {
            var zoneWeightPrice = _zonableShippingRepository.GetZoneWeightPrice(id);
            if (zoneWeightPrice == null)
            {
                return null;
            }
            return FindSingleById(_zonableShippingRepository.GetZoneWeightPrices(zoneWeightPrice.ShippingProviderId), id);
        }

        public List<ZoneWeightPrice> GetZoneWeightPrices(Identity shippingProviderId)
        {
            // Prices get the square of the cap as their limit, for example 400 entries when the
            // cap is 20.
            return _zonableShippingRepository.GetZoneWeightPrices(shippingProviderId).Take(_queryLimit * _queryLimit).ToList();
        }

        /// <summary>
        /// Updates are not checked against the cap and reach the inner repository even for items
        /// that the getters would not return.
        /// </summary>
        public void UpdateDeliveryDate(DeliveryDates deliveryDates)
        {
            _zonableShippingRepository.UpdateDeliveryDate(deliveryDates);
        }

        public void UpdateShippingProvider(ShippingProvider shippingProvider)
        {
            _zonableShippingRepository.UpdateShippingProvider(shippingProvider);
        }

        public void UpdateWeight(Weight weight)
        {
            _zonableShippingRepository.UpdateWeight(weight);
        }

        public void UpdateZone(Zone zone)
        {
            _zonableShippingRepository.UpdateZone(zone);
        }

        public void UpdateZoneWeightPrice(Identity shippingProviderId, Identity weightId, List<UpdateZonePrice> prices)
        {
            // The prices list is handed over unchanged, with no count check.
            _zonableShippingRepository.UpdateZoneWeightPrice(shippingProviderId, weightId, prices);
        }

        /// <summary>
        /// Return single result on Queried Zonable Shipping List
        /// </summary>
        public T FindSingleById<T>(List<T> results, Identity id)
            where T : Item
        {
            // Searches only the first cap items, the same window the list getters expose.
            var a = results.Take(_queryLimit).FirstOrDefault(x => x.Id == id);
            if (a != null)
            {
                return a;
            }
            // A match here means the id exists but lies beyond the cap, so it throws rather than
            // return an item the list getters would hide. For example, with a cap of 2 and results
            // [A, B, C], asking for C throws, while an id missing from the list entirely gives
            // null.
            var b = results.FirstOrDefault(x => x.Id == id);
            if (b != null)
            {
                throw ExceptionFactory.Create();
            }

            return default;
        }
    }
}
