/*
 * Exercises ZonableShippingService end to end over the in-memory repository. It covers validation
 * and activity logging for providers, delivery dates, zones, regions, weight bands and zone
 * prices, and how delivery options are quoted. Small helpers call the service and assert success,
 * so each returned object carries the id the repository assigned. The context always reports user
 * "admin" in store "1", TestStores keeps store limits, and TestActivities renders every activity
 * with the plugin's own resource texts, so log assertions compare whole sentences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping;
using QuaroRo.Plugins.ZonableShipping.Installation;
using QuaroRo.Plugins.ZonableShipping.Models;
using QuaroRo.Plugins.ZonableShipping.Services;
using QuaroRo.Tests.Core;
using Xunit;

namespace QuaroRo.Tests.ZonableShipping
{
    public class ZonableShippingServiceTests
    {
        private readonly InMemoryZonableShippingRepository _repository = new();
        private readonly TestStores _stores = new();
        private readonly TestActivities _activities = new();
        /// <summary>
        /// Built licensed in the constructor. xUnit creates a new instance per test, so every test
        /// starts with empty lists and ids counted from "1".
        /// </summary>
        private readonly ZonableShippingService _service;

        public ZonableShippingServiceTests()
        {
            _service = Create(licensed: true);
        }

        /// <summary>
        /// Only the license flag varies; every service built here shares the fields' repository,
        /// activity log and store limits.
        /// </summary>
        private ZonableShippingService Create(bool licensed) => new ZonableShippingService(new FixedLicensePlugin(licensed), new EchoLocalization(),
            _repository, _activities, new SilentLogger(), null, _stores, new TestContext(), null);

        /// <summary>
        /// Keeps null as null, so optional province and zip arguments leave those region fields
        /// unset.
        /// </summary>
        private static Identity Id(string id) => id == null ? null : new Identity(id);

        private ShippingProvider AddProvider(params string[] storeIds)
        {
            // The provider is active, is named "Post" (the name that quotes report), and is
            // limited to the given stores; with no store ids, the list is empty.
            var provider = new ShippingProvider { Name = "Post", IsActive = true, AvailableToStores = storeIds.Select(s => new Store { Id = Id(s) }).ToList() };
            Assert.True(_service.AddShippingProvider(provider).IsSuccessful);
            return provider;
        }

        private Zone AddZone(ShippingProvider provider, string name, decimal minimum = 0, decimal free = 0, decimal percentage = 0, Identity dates = null)
        {
            var zone = new Zone { Name = name, ShippingProviderId = provider.Id, MinimumOrderSubtotal = minimum, FreeShippingTreshhold = free, PercentageOfOrderPrice = percentage, DeliveryDatesId = dates };
            Assert.True(_service.AddZone(zone).IsSuccessful);
            return zone;
        }

        /// <summary>
        /// Returns the result instead of asserting, so tests can check the rejection message.
        /// </summary>
        private OperationResult AddRegion(Zone zone, string country, string province = null, string zips = null) =>
            _service.AddZoneRegion(new ZoneRegion { ZoneId = zone.Id, CountryId = Id(country), ProvinceId = Id(province), AllowedZipCodes = zips });

        private Weight AddWeight(ShippingProvider provider, decimal to)
        {
            var weight = new Weight { ShippingProviderId = provider.Id, To = to };
            Assert.True(_service.AddWeights(weight).IsSuccessful);
            return weight;
        }

        /// <summary>
        /// Sends one price per zone for the band; the repository replaces all earlier prices of
        /// that band.
        /// </summary>
        private void SetPrices(ShippingProvider provider, Weight weight, params (Zone Zone, decimal Price)[] prices) =>
            Assert.True(_service.UpdateZoneWeightPrices(provider.Id, weight.Id, prices.Select(p => new UpdateZonePrice { ZoneId = p.Zone.Id, Price = p.Price }).ToList()).IsSuccessful);

        /// <summary>
        /// Wraps GetDeliveryOptions and asserts that the call itself succeeded, even when no option
        /// is found.
        /// </summary>
        private List<DeliveryResponse> Quote(string country, string province, string zip, decimal weight, decimal subTotal)
        {
            var result = _service.GetDeliveryOptions(new DeliveryRequest { CountryId = Id(country), ProvinceId = Id(province), ZipCode = zip, Weight = weight, OrderSubTotal = subTotal });
            Assert.True(result.IsSuccessful);
            return result.Content;
        }

        [Fact]
        public void Providers_NeedAName_KeepTheirStores_AndEveryChangeIsLogged()
        {
            // A whitespace-only name is refused.
            Assert.False(_service.AddShippingProvider(new ShippingProvider { Name = " " }).IsSuccessful);

            var provider = AddProvider("1");
            // The store limits saved on add come back through TestStores.
            Assert.Equal(new[] { Id("1") }, _service.GetShippingProvider(provider.Id).Content.AvailableToStores.Select(s => s.Id));

            provider.Name = "Courier";
            provider.AvailableToStores = new List<Store>();
            // An empty store list overwrites the earlier limit rather than being ignored.
            Assert.True(_service.UpdateShippingProvider(provider).IsSuccessful);
            Assert.Equal("Courier", _service.GetShippingProviders().Content.Single().Name);
            Assert.Empty(_service.GetShippingProvider(provider.Id).Content.AvailableToStores);

            Assert.True(_service.DeleteShippingProvider(provider.Id).IsSuccessful);
            Assert.Empty(_service.GetShippingProviders().Content);
            // There is one entry per change, in order, each naming the provider id.
            Assert.Equal(new[] { "added", "updated", "deleted" }.Select(a => $"User 'admin' {a} Zonable Shipping provider '{provider.Id}'"), _activities.Entries);
        }

        [Fact]
        public void DeliveryDates_NeedAName_AndAreAddedUpdatedAndDeleted()
        {
            Assert.Equal(ZonableStringResources.ErrorMessageNameRequired, _service.AddDeliveryDate(new DeliveryDates { Name = "" }).ErrorMessage);
            // Deleting with a null id fails instead of doing nothing.
            Assert.False(_service.DeleteDeliveryDate(null).IsSuccessful);

            var dates = new DeliveryDates { Name = "1-2 days" };
            Assert.True(_service.AddDeliveryDate(dates).IsSuccessful);
            dates.Name = "2-3 days";
            Assert.True(_service.UpdateDeliveryDate(dates).IsSuccessful);
            Assert.Equal("2-3 days", _service.GetDeliveryDate(dates.Id).Content.Name);
            Assert.True(_service.DeleteDeliveryDate(dates.Id).IsSuccessful);
            Assert.Empty(_service.GetDeliveryDates().Content);
            Assert.Equal(new[] { "added", "updated", "deleted" }.Select(a => $"User 'admin' {a} Zonable Shipping delivery date '{dates.Id}'"), _activities.Entries);
        }

        [Fact]
        public void Zones_NeedAName_AndAreAddedUpdatedAndDeleted()
        {
            var provider = AddProvider();
            // Both a null zone and a whitespace-only name are refused.
            Assert.False(_service.AddZone(null).IsSuccessful);
            Assert.False(_service.AddZone(new Zone { Name = " ", ShippingProviderId = provider.Id }).IsSuccessful);

            var zone = AddZone(provider, "North");
            zone.Name = "South";
            Assert.True(_service.UpdateZone(zone).IsSuccessful);
            Assert.Equal("South", _service.GetZones(provider.Id).Content.Single().Name);
            Assert.True(_service.DeleteZone(zone.Id).IsSuccessful);
            Assert.Empty(_service.GetZones(provider.Id).Content);
            // Zone entries name both the provider and the zone.
            Assert.Equal($"User 'admin' deleted Zonable Shipping provider '{provider.Id}' zone '{zone.Id}'", _activities.Entries.Last());
        }

        [Fact]
        public void ZoneRegions_TakeTheZonesProvider_AndRefuseDuplicateCombinations()
        {
            var provider = AddProvider();
            var north = AddZone(provider, "North");
            var south = AddZone(provider, "South");

            Assert.True(AddRegion(north, "1").IsSuccessful);
            // AddRegion never sets ShippingProviderId, so the service copies it from the zone.
            Assert.Equal(provider.Id, _service.GetZoneRegions(north.Id).Content.Single().ShippingProviderId);
            // A second zone covering the same whole country is refused with the country message.
            Assert.Equal(ZonableStringResources.ErrorMessageCombinationNotAllowedCountry, AddRegion(south, "1").ErrorMessage);

            // Adding a province makes the combination new, so south may take country "1" with
            // province "11".
            Assert.True(AddRegion(south, "1", "11").IsSuccessful);
            Assert.Equal(ZonableStringResources.ErrorMessageCombinationNotAllowedCountryProvince, AddRegion(south, "1", "11").ErrorMessage);
            Assert.Equal(ZonableStringResources.ErrorMessageCombinationNotAllowedCountryProvinceZip, AddRegion(south, "1", "11", "9*").ErrorMessage);
            Assert.Equal(ZonableStringResources.ErrorMessageCombinationNotAllowedCountryZip, AddRegion(north, "1", null, "9*").ErrorMessage);
            // "1*2" puts the star in the middle, and one bad entry rejects the whole list.
            Assert.Equal(ZonableStringResources.ErrorMessageZipCodeIsNotValid, AddRegion(south, "1", null, "9*,1*2").ErrorMessage);
            // The accepted entries are a code with a trailing star, one with a leading star, a
            // dash range and a plain code, separated by commas with optional spaces.
            Assert.True(AddRegion(south, "1", null, "9*, *5, 100-200, 12345").IsSuccessful);
            Assert.True(AddRegion(south, "2").IsSuccessful);

            var region = _service.GetZoneRegions(south.Id).Content.First();
            Assert.True(_service.DeleteZoneRegion(region.Id).IsSuccessful);
            // South held three regions (province "11", the zip list and country "2"); one is now
            // gone.
            Assert.Equal(2, _service.GetZoneRegions(south.Id).Content.Count);
            Assert.Equal($"User 'admin' deleted Zonable Shipping provider '{provider.Id}' zone '{south.Id}' region", _activities.Entries.Last());
        }

        [Fact]
        public void Weights_MustNotBeNegative_AndEachUpperLimitOnlyOncePerProvider()
        {
            var provider = AddProvider();
            // A negative upper limit is refused.
            Assert.Equal(ZonableStringResources.ErrorMessagePositiveWeight, _service.AddWeights(new Weight { ShippingProviderId = provider.Id, To = -1 }).ErrorMessage);
            var light = AddWeight(provider, 5);
            var heavy = AddWeight(provider, 10);
            // A second band with upper limit 5 for the same provider is refused.
            Assert.Equal(ZonableStringResources.ErrorMessageWeightIsAdded, _service.AddWeights(new Weight { ShippingProviderId = provider.Id, To = 5 }).ErrorMessage);

            // Moving the 10 band onto 5 clashes with the light band, while saving it with its own
            // 10 succeeds, so a weight never clashes with itself.
            Assert.Equal(ZonableStringResources.ErrorMessageWeightIsAdded, _service.UpdateWeights(new Weight { Id = heavy.Id, ShippingProviderId = provider.Id, To = 5 }).ErrorMessage);
            Assert.True(_service.UpdateWeights(new Weight { Id = heavy.Id, ShippingProviderId = provider.Id, To = 10 }).IsSuccessful);
            Assert.True(_service.DeleteWeight(light.Id).IsSuccessful);
            Assert.Equal(new[] { heavy.Id }, _service.GetWeights(provider.Id).Content.Select(w => w.Id));
            // The weight entry also shows the band's upper limit in parentheses.
            Assert.Equal($"User 'admin' deleted Zonable Shipping provider '{provider.Id}' weight '{light.Id}' (5)", _activities.Entries.Last());
        }

        [Fact]
        public void ZoneWeightPrices_AreSetPerZoneOfAWeightBand_AndLoggedPerZone()
        {
            var provider = AddProvider();
            var north = AddZone(provider, "North");
            var south = AddZone(provider, "South");
            var weight = AddWeight(provider, 5);

            SetPrices(provider, weight, (north, 7), (south, 9));
            // Prices come back in the order they were set.
            Assert.Equal(new[] { 7m, 9m }, _service.GetZoneWeightPrices(provider.Id).Content.Select(p => p.Price));
            // There is one entry per zone; the last one is for south, which was set second.
            Assert.Equal($"User 'admin' changed Zonable Shipping provider '{provider.Id}' zone '{south.Id}' weight '{weight.Id}' (5) price to '9'", _activities.Entries.Last());
        }

        [Theory]
        [InlineData("1", "11", "90210", 3, 14)]  // zip rule beats province and country
        [InlineData("1", "11", "10000", 3, 12)]  // province beats country
        [InlineData("1", "12", "10000", 3, 10)]  // country only
        [InlineData("1", null, "10001", 3, 16)]  // exact zip among other rules
        [InlineData("1", "12", "10000", 6, 20)]  // next weight band up
        [InlineData("1", "12", "10000", 11, null)] // heavier than every band
        [InlineData("3", null, "90210", 3, null)] // no zone covers the country
        public void DeliveryOptions_TakeTheMostSpecificRegionOfTheCountry_AndTheWeightBand(string country, string province, string zip, decimal weight, int? price)
        {
            var provider = AddProvider();
            var light = AddWeight(provider, 5);
            var heavy = AddWeight(provider, 10);
            var wholeCountry = AddZone(provider, "Country");
            var state = AddZone(provider, "State");
            var zipZone = AddZone(provider, "Zip");
            var exactZip = AddZone(provider, "Exact");
            var abroad = AddZone(provider, "Abroad");
            Assert.True(AddRegion(wholeCountry, "1").IsSuccessful);
            Assert.True(AddRegion(state, "1", "11").IsSuccessful);
            Assert.True(AddRegion(zipZone, "1", null, "90*").IsSuccessful);
            // The quotes show that 10000 matches neither zip zone, while 10001 matches this one
            // exactly.
            Assert.True(AddRegion(exactZip, "1", null, "5-9, 10001").IsSuccessful);
            Assert.True(AddRegion(abroad, "2").IsSuccessful);
            // The light band (up to 5) has a price in every zone, the heavy band (up to 10) only
            // in the whole-country zone, and country "3" belongs to no zone at all.
            SetPrices(provider, light, (wholeCountry, 10), (state, 12), (zipZone, 14), (exactZip, 16), (abroad, 30));
            SetPrices(provider, heavy, (wholeCountry, 20));

            // The subtotal is 100 in every row, so only location and weight decide the price.
            var options = Quote(country, province, zip, weight, 100);

            // A single expected price means exactly one option; null means the list must be empty.
            Assert.Equal(price.HasValue ? new[] { (decimal)price } : new decimal[0], options.Select(o => o.Price));
        }

        [Theory]
        [InlineData(40, null)]   // below the minimum subtotal
        [InlineData(50, 10)]     // 5 + 10 % of 50
        [InlineData(100, 15)]    // at the threshold still pays: 5 + 10 % of 100
        [InlineData(101, 0)]     // above the free-shipping threshold
        public void DeliveryOptions_ApplyMinimumSubtotal_FreeThreshold_AndPercentage(decimal subTotal, int? price)
        {
            var dates = new DeliveryDates { Name = "1-2 days" };
            _service.AddDeliveryDate(dates);
            var provider = AddProvider();
            var weight = AddWeight(provider, 5);
            var zone = AddZone(provider, "Country", minimum: 50, free: 100, percentage: 10, dates: dates.Id);
            Assert.True(AddRegion(zone, "1").IsSuccessful);
            SetPrices(provider, weight, (zone, 5));

            // Weight 1 falls in the band up to 5, so the band price is 5 in every row.
            var options = Quote("1", null, null, 1, subTotal);

            Assert.Equal(price.HasValue ? new[] { (decimal)price } : new decimal[0], options.Select(o => o.Price));
            // Each option carries the provider's name and the delivery dates resolved from the
            // zone's DeliveryDatesId.
            Assert.All(options, o => Assert.Equal(("Post", "1-2 days"), (o.ShippingProviderName, o.DeliveryDates.Name)));
        }

        [Fact]
        public void DeliveryOptions_SkipProvidersLimitedToOtherStores()
        {
            // The context's store is "1", so only the provider named own is quoted. Providers with
            // no store limit are quoted in the other tests, so an empty limit means every store.
            var own = AddProvider("1");
            var other = AddProvider("2");
            foreach (var provider in new[] { own, other })
            {
                var zone = AddZone(provider, "Country");
                Assert.True(AddRegion(zone, "1").IsSuccessful);
                // Distinct prices show which provider's option came back.
                SetPrices(provider, AddWeight(provider, 5), (zone, provider == own ? 7 : 8));
            }

            Assert.Equal(new[] { 7m }, Quote("1", null, null, 1, 10).Select(o => o.Price));
        }

        [Fact]
        public void Unlicensed_TheServiceCannotBeBuilt_BecauseTheRepositoryCapIsHiddenData()
        {
            // Building the service unlicensed throws NotSupportedException; the test checks a
            // fragment of its message.
            var e = Assert.Throws<NotSupportedException>(() => Create(licensed: false));
            Assert.Contains("hidden data is not shipped", e.Message);
        }

        private class TestContext : ICurrentContext
        {
            /// <summary>
            /// Every activity entry names this user, and StoreId drives the store-limit filter in
            /// delivery quotes.
            /// </summary>
            public string CurrentUser => "admin";
            public string CurrentDomain => "shop.test";
            public Identity StoreId => new Identity("1");
        }

        /// <summary>Formats each activity with the text the plugin registers for it, as the host does.</summary>
        private class TestActivities : ICustomerActivityService
        {
            /// <summary>
            /// The texts come from the plugin's own resource list, keyed by name; a resource name
            /// the list lacks makes the indexer throw KeyNotFoundException.
            /// </summary>
            private readonly Dictionary<string, string> _texts = new ZonableShippingResources(null).GetResources().ToDictionary(r => r.ResourceName, r => r.ResourceValue);
            public List<string> Entries { get; } = new();
            public void InsertActivity(string systemKeyword, string resourceName, params object[] commentParams)
            {
                // Every activity must use the single all-events keyword.
                Assert.Equal(ZonableShippingCustomerActivityTypes.SystemNameAllEvents, systemKeyword);
                Entries.Add(string.Format(_texts[resourceName], commentParams));
            }
            public void InsertActivityTypes(ICustomerActivityTypes types) => throw new NotImplementedException();
            public void RemoveActivityTypes(ICustomerActivityTypes types) => throw new NotImplementedException();
        }

        private class TestStores : IStoreService
        {
            /// <summary>
            /// Limits are keyed by item id. SaveLimits stores a copy of the list, so editing the
            /// item's list afterwards has no effect until it is saved again.
            /// </summary>
            private readonly Dictionary<Identity, List<Store>> _limits = new();
            public IList<Store> GetAllStores() => throw new NotImplementedException();
            public void SaveLimits<TItem>(TItem item) where TItem : Item, IStoreMapped => _limits[item.Id] = item.AvailableToStores.ToList();
            /// <summary>
            /// An item that was never saved gets a new empty list.
            /// </summary>
            public IList<Store> LoadStoresAvailableTo<TItem>(TItem item) where TItem : Item => _limits.TryGetValue(item.Id, out var stores) ? stores : new List<Store>();
        }
    }
}
