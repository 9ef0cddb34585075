/*
 * Runs the zonable shipping plugin end to end on a ZonableShippingHost. Configure sets up a
 * provider, delivery dates, a zone, a weight band and a price through the admin controller. The
 * tests then read these back through controller grids, the HTTP client and the plugin's shipping
 * quote. Controllers are taken fresh from the host whenever a clean form or model state is needed,
 * and NewScope stands in for a new request. Data unpacks grid actions and expects a JSON result
 * wrapping a data source result.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Primitives;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Data;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.Orders;
using Nop.Services.Localization;
using Nop.Services.Shipping;
using QuaroRo.Nop.Plugins.ZonableShipping;
using QuaroRo.Nop.Plugins.ZonableShipping.Controllers;
using QuaroRo.Nop.Plugins.ZonableShipping.ViewModels;
using Xunit;
using Autofac;

namespace QuaroRo.Tests.NopZonableShipping
{
    public class ZonableShippingTests
    {
        /// <summary>
        /// Throws InvalidCastException if the action returned anything but JSON with a
        /// DataSourceResult value; the grid rows are cast to T.
        /// </summary>
        private static List<T> Data<T>(IActionResult result) => ((IEnumerable)((DataSourceResult)((JsonResult)result).Value).Data).Cast<T>().ToList();

        /// <summary>
        /// Provider "Post" (id 1) with delivery dates "Tomorrow", zone "Home" for the whole
        /// country, a weight band up to 5 kg and the price 7.5 for it, all through the admin actions.
        /// </summary>
        private static (int Provider, int Zone, int Weight) Configure(ZonableShippingHost host)
        {
            var controller = host.Controller();
            var added = (RedirectToActionResult)controller.AddShippingProvider(new ShippingProviderViewModel { Name = "Post", IsActive = true });
            // The new provider's id is read from the redirect's route values.
            var provider = (int)added.RouteValues["shippingProviderId"];
            controller.AddDeliveryDates(new DeliveryDatesViewModel { Name = "Tomorrow" });
            // DeliveryDateId 1 relies on "Tomorrow" being the first delivery dates entry in the
            // fresh database.
            var zoneAdded = (RedirectToActionResult)controller.AddProviderZone(new ZoneViewModel { ShippingProviderId = provider, Name = "Home", DeliveryDateId = 1 });
            var zone = (int)zoneAdded.RouteValues["zoneId"];
            // A region with no state puts the whole of Germany (country 2) in the zone.
            Assert.IsType<JsonResult>(controller.AddZoneRegion(new ZoneRegionViewModel { ZoneId = zone, CountryId = 2 }));
            // Weight actions answer with a SimpleJsonResult whose Error is null on success.
            Assert.Null(((SimpleJsonResult)controller.AddProviderWeight(new WeightViewModel { ShippingProviderId = provider, WeightUpTo = 5 }).Value).Error);
            // The weight band's id is read back from the provider's weight grid.
            var weight = Data<WeightViewModel>(controller.GetProviderWeights(provider)).Single().Id;

            // Prices are posted as a form on a new controller: weightId picks the row, and each
            // zone_{id} key carries that zone's price, here 7.5 for the one zone.
            controller = host.Controller();
            controller.Request.Form = new FormCollection(new Dictionary<string, StringValues> { ["weightId"] = weight.ToString(), [$"zone_{zone}"] = "7.5" });
            controller.EditProviderPrices(provider);
            return (provider, zone, weight);
        }

        [Fact]
        public void Shipping_options_are_quoted_for_a_cart_to_an_address_in_a_zone_and_refused_for_an_empty_cart()
        {
            using var host = new ZonableShippingHost();
            Configure(host);
            // Resolved in a new scope, as a shipping request would be.
            var plugin = host.NewScope().Resolve<ZonableShippingNopPlugin>();
            var request = new GetShippingOptionRequest { ShippingAddress = new Address { CountryId = 2, StateProvinceId = 4 } };
            // Two units of a 2 kg product weigh at most 4 kg, inside the band up to 5 kg. State 4
            // lies in Germany, so the address falls in the zone.
            request.Items.Add(new GetShippingOptionRequest.PackageItem(new ShoppingCartItem { Quantity = 2, Product = new Product { Price = 10, Weight = 2, IsShipEnabled = true } }));

            var response = plugin.GetShippingOptions(request);

            Assert.Empty(response.Errors);
            var option = Assert.Single(response.ShippingOptions);
            // The option takes the provider's name, the delivery dates name as description and the
            // stored price as rate.
            Assert.Equal(("Post", "Tomorrow", 7.5m), (option.Name, option.Description, option.Rate));

            // Adds a German (language 2) name for delivery dates 1, then checks that the edit view
            // shows it.
            host.Controller().EditDeliveryDates(new DeliveryDatesViewModel { Id = 1, Name = "Tomorrow", Locales = { new DeliveryDatesLocalizedViewModel { LanguageId = 2, Name = "Morgen" } } });
            Assert.Contains("Morgen", ((DeliveryDatesViewModel)((ViewResult)host.Controller().EditDeliveryDates(1)).Model).Locales.Select(l => l.Name));
            // The working language is set to German before a new scope begins, and the quote made
            // there is expected to use the German delivery dates name.
            host.Scope.Resolve<IWorkContext>().WorkingLanguage = host.Scope.Resolve<ILanguageService>().GetLanguageById(2);
            plugin = host.NewScope().Resolve<ZonableShippingNopPlugin>();
            Assert.Equal("Morgen", Assert.Single(plugin.GetShippingOptions(request).ShippingOptions).Description);

            // Without items the plugin returns an error and no options, even with an address in
            // the zone's country.
            var empty = plugin.GetShippingOptions(new GetShippingOptionRequest { ShippingAddress = new Address { CountryId = 2 } });
            Assert.Equal(new[] { "No shipment items" }, empty.Errors);
            Assert.Empty(empty.ShippingOptions);
        }

        [Fact]
        public void Admin_actions_add_edit_and_delete_providers_zones_weights_and_prices()
        {
            using var host = new ZonableShippingHost();
            var (provider, zone, weight) = Configure(host);

            var controller = host.Controller();
            // The price grid has a blank column, "Validated", and one column per zone headed by
            // its form key. Each row is a weight band titled by its limit, with the weight id as
            // ClassValue and one price cell per zone.
            var grid = (PriceGridViewModel)((JsonResult)controller.GetProviderPrices(provider)).Value;
            Assert.Equal(new[] { "", "Validated", $"zone_{zone}" }, grid.Columns.Select(c => c.Header));
            Assert.Equal(("5 kg", weight, "7.5"), (grid.Rows.Single().Title, grid.Rows.Single().ClassValue, grid.Rows.Single().Cells.Single().Text));
            // The zone lists its regions by country name.
            Assert.Equal("Germany", Data<ZoneShortViewModel>(controller.GetProviderZones(provider)).Single().Regions);
            // Fetched over HTTP through the host; the zone editor's label and region URL come back
            // as JSON.
            using (var editor = JsonDocument.Parse(host.Client().GetStringAsync($"/Admin/ZonableShipping/GetUiValuesZone?zoneId={zone}").Result))
                Assert.Equal(("Country", $"/Admin/ZonableShipping/GetZoneRegions?zoneId={zone}"), (editor.RootElement.GetProperty("labelCountry").GetString(), editor.RootElement.GetProperty("getZoneRegions").GetString()));

            // A country unpublished after its region was added is shown by its id.
            var countries = host.Scope.Resolve<IRepository<Country>>();
            var germany = countries.GetById(2);
            germany.Published = false;
            countries.Update(germany);
            Assert.Equal("2", Data<ZoneShortViewModel>(controller.GetProviderZones(provider)).Single().Regions);
            // Germany is published again right after the check, so later listings show the name.
            germany.Published = true;
            countries.Update(germany);

            // Prices for a weight band that does not exist are not stored, and the grid is told so.
            controller.Request.Form = new FormCollection(new Dictionary<string, StringValues> { ["weightId"] = "99", [$"zone_{zone}"] = "3" });
            // The refusal is a JSON value whose serialized form starts with an Errors property.
            Assert.StartsWith("{\"Errors\":", JsonSerializer.Serialize(controller.EditProviderPrices(provider).Value));
            // The rest of the test runs in a new scope with a new controller, so the notification
            // check at the end covers only calls from here on.
            host.NewScope();
            controller = host.Controller();

            // A zone form that fails validation is shown again with its delivery dates to choose from.
            controller.ModelState.AddModelError(nameof(ZoneViewModel.Name), "required");
            // With an error in ModelState, the action returns the view instead of adding, and the
            // view model is expected to list delivery dates again.
            Assert.NotEmpty(((ZoneViewModel)((ViewResult)controller.AddProviderZone(new ZoneViewModel { ShippingProviderId = provider })).Model).DeliveryDates);
            // A new controller starts with empty ModelState, so the added error does not reach
            // later actions.
            controller = host.Controller();

            // The delivery dates form opened for an existing entry saves that entry again.
            controller.AddDeliveryDates(new DeliveryDatesViewModel { Id = 1, Name = "Next day" });
            // Still one entry, now renamed, so the Id turned the add into an update.
            Assert.Equal("Next day", Data<DeliveryDatesViewModel>(controller.GetDeliveryDates()).Single().Name);

            // Renames and deactivates the provider, then widens the weight band to 10 kg; both are
            // read back on a new controller.
            Assert.IsType<RedirectToActionResult>(controller.EditShippingProvider(new ShippingProviderViewModel { Id = provider, Name = "Parcel", IsActive = false }));
            Assert.Null(((SimpleJsonResult)controller.EditProviderWeight(new WeightViewModel { Id = weight, ShippingProviderId = provider, WeightUpTo = 10 }).Value).Error);
            controller = host.Controller();
            Assert.Equal(("Parcel", false), Data<ShippingProviderShortViewModel>(controller.GetShippingProviders()).Select(p => (p.Name, p.IsActive)).Single());
            Assert.Equal(10, Data<WeightViewModel>(controller.GetProviderWeights(provider)).Single().WeightUpTo);

            // Deletes run in the order zone, weight, then provider, each checked by its now empty
            // grid.
            Assert.IsType<OkResult>(controller.DeleteProviderZone(new ZoneViewModel { Id = zone }));
            Assert.Empty(Data<ZoneShortViewModel>(controller.GetProviderZones(provider)));
            controller.DeleteProviderWeight(new WeightViewModel { Id = weight });
            Assert.Empty(Data<WeightViewModel>(controller.GetProviderWeights(provider)));
            Assert.IsType<OkResult>(controller.DeleteShippingProvider(new ShippingProviderViewModel { Id = provider }));
            Assert.Empty(Data<ShippingProviderShortViewModel>(controller.GetShippingProviders()));
            // RecordingNotifications is per lifetime scope, so this sees only error notifications
            // raised since the NewScope call above.
            Assert.Empty(((RecordingNotifications)host.Scope.Resolve<global::Nop.Services.Messages.INotificationService>()).Errors);
        }
    }
}
