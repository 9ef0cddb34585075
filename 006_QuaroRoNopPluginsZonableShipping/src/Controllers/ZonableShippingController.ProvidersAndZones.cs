/*
 * Admin actions for shipping providers and their zones. Every action first checks the plugin
 * access permission and answers with an access-denied view, or with grid JSON for AJAX calls. The
 * GET EditShippingProvider loads a provider and the store list; the POST validates, updates
 * through zonableShippingService and redirects back to the GET. DeleteShippingProvider and
 * GetProviderZones answer client grids with Ok or JSON. AddProviderZone shows an empty form, and
 * its POST adds the zone and redirects to EditProviderZone. Ids cross between the int values in
 * view models and the Identity values in the service through IdentityConvertor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaroRo.Nop.Core.Controllers;
using QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure;
using QuaroRo.Nop.Plugins.ZonableShipping.ViewModels;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Services;
using QuaroRo.Plugins.ZonableShipping.Models;
using Microsoft.AspNetCore.Mvc;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Framework.Mvc.Filters;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.ZonableShipping;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Controllers
{
    public partial class ZonableShippingController : BaseQuaroRoController
    {
        /// <summary>
        /// isNewlyAdded only adds a success notice when the provider loads; on a failed load no
        /// success notice is shown.
        /// </summary>
        public IActionResult EditShippingProvider(int shippingProviderId, bool isNewlyAdded = false)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                return AccessDeniedView();
            }

            var model = new ShippingProviderViewModel();

            var providerOp = zonableShippingService.GetShippingProvider(IdentityConvertor.ToIdentity(shippingProviderId));

            var storeService = ServiceFactory.CreateStoreService();

            // The currency symbol is set before the branch so both the success and the failure
            // view have it.
            model.PrimaryCurrencySymbol = GetPrimaryCurrencySymbol();

            if (providerOp.IsSuccessful)
            {
                model.Id = IdentityConvertor.FromIdentity(providerOp.Content.Id);
                model.Name = providerOp.Content.Name;
                model.IsActive = providerOp.Content.IsActive;

                // The Select is deferred, so its projection runs again for SelectedStoreIds and
                // again inside each Contains call below.
                var allowedIdentities = storeService
                    .LoadStoresAvailableTo(providerOp.Content)
                    .Select(s => s.Id);

                model.SelectedStoreIds = allowedIdentities
                    .Select(i => IdentityConvertor.FromIdentity(i))
                    .ToList();

                model.AvailableStores = storeService
                    .GetAllStores()
                    .Select(s =>
                    {
                        var item = new SelectListItem { Value = IdentityConvertor.FromIdentity(s.Id).ToString(), Text = s.Name };
                        // Contains uses Identity equality on the id text, so a store is marked
                        // selected when its id string matches one of the allowed ones.
                        item.Selected = allowedIdentities.Contains(s.Id);
                        return item;
                    })
                    .ToList();

                if (isNewlyAdded)
                {
                    notificationService.SuccessNotification(localizationService.GetResource(ZonableStringResources.SuccessMessageShippingProviderAdded), false);
                }
            }
            else
            {
                // On a failed load the model gets no Id, Name or IsActive, lists every store
                // unselected, and shows the service's error message.
                model.AvailableStores = storeService
                    .GetAllStores()
                    .Select(s => new SelectListItem { Value = IdentityConvertor.FromIdentity(s.Id).ToString(), Text = s.Name })
                    .ToList();
                
                notificationService.ErrorNotification(providerOp.ErrorMessage, false);
            }
            return View(model);
        }

        [HttpPost]
        [AdminAntiForgery(false)]
        public IActionResult EditShippingProvider(ShippingProviderViewModel model)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                return AccessDeniedView();
            }

            // Both failure paths rebuild the currency symbol and the store list from the posted
            // SelectedStoreIds before showing the form again.
            if (!ModelState.IsValid)
            {
                model.PrimaryCurrencySymbol = GetPrimaryCurrencySymbol();
                model.AvailableStores = ToStoreSelectList(model.SelectedStoreIds);
                return View(model);
            }

            var updateProviderOp = zonableShippingService.UpdateShippingProvider(ToShippingProvider(model));
            if (!updateProviderOp.IsSuccessful)
            {
                notificationService.ErrorNotification(updateProviderOp.ErrorMessage, false);
                model.PrimaryCurrencySymbol = GetPrimaryCurrencySymbol();
                model.AvailableStores = ToStoreSelectList(model.SelectedStoreIds);
                return View(model);
            }

            notificationService.SuccessNotification(localizationService.GetResource(ZonableStringResources.SuccessMessageShippingProviderEdited), false);
            // Redirecting after success means refreshing the page repeats the GET rather than the
            // update.
            return RedirectToAction(nameof(EditShippingProvider), new { shippingProviderId = model.Id });
        }

        [HttpPost]
        [AdminAntiForgery(false)]
        public IActionResult DeleteShippingProvider(ShippingProviderViewModel shippingProviderViewModel)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                return AccessDeniedView();
            }

            // The provider is identified only by the posted view model's Id.
            var deleteProviderOp = zonableShippingService.DeleteShippingProvider(IdentityConvertor.ToIdentity(shippingProviderViewModel.Id));

            // Ok and Json both answer with status 200, so the client tells success from failure by
            // the body: empty, or the errors value.
            if (deleteProviderOp.IsSuccessful)
            {
                return Ok();
            }
            else
            {
                return Json(CreateErrorsValue(deleteProviderOp.ErrorMessage));
            }

        }

        public IActionResult GetProviderZones(int shippingProviderId)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                // Denial answers with grid-style JSON instead of a view, matching the JSON this
                // action returns.
                return AccessDeniedDataTablesJson();
            }

            var resultModel = new DataSourceResult();

            var identity = IdentityConvertor.ToIdentity(shippingProviderId);

            var zonesOp = zonableShippingService.GetZones(identity);

            // Delivery dates, zone regions and all provinces and countries are loaded up front,
            // once for the whole grid, not once per zone.
            var deliveryDates = zonableShippingService.GetDeliveryDates();

            var zoneRegions = zonableShippingService.GetZoneRegionsByProvider(identity);

            var regionService = ServiceFactory.CreateRegionService();

            // ToDictionary throws ArgumentException if two provinces, or two countries below,
            // share an Identity.
            var regionLookup = regionService.GetAllProvinces().ToDictionary(x => x.Id);

            var countryLookup = regionService.GetAllCountries().ToDictionary(x => x.Id);

            if (zonesOp.IsSuccessful)
            {
                // For each zone the money fields go through FormatPrice, DeliveryDates is null
                // when no date matches, and Regions joins this zone's region captions with ", ",
                // for example "Canada Ontario, Canada".
                resultModel.Data = zonesOp.Content
                    .Select(z => new ZoneShortViewModel()
                    {
                        Id = IdentityConvertor.FromIdentity(z.Id),
                        Name = z.Name,
                        FreeDeliveryThreshold = FormatPrice(z.FreeShippingTreshhold),
                        MinimumOrderSubtotal = FormatPrice(z.MinimumOrderSubtotal),
                        PercentageOfOrderPrice = FormatPrice(z.PercentageOfOrderPrice),
                        DeliveryDates = deliveryDates.Content.FirstOrDefault(d => d.Id == z.DeliveryDatesId)?.Name,
                        Regions = string.Join(", ", zoneRegions.Content.Where(p => p.ZoneId == z.Id).Select(p => GenerateRegionCaption(p, countryLookup, regionLookup)))
                    })
                    .ToList();

                // Count enumerates Content again; Total equals the number of rows built above.
                resultModel.Total = zonesOp.Content.Count();
            }
            else
            {
                // On failure only the error message is sent; Data and Total are left unset.
                resultModel.Errors = zonesOp.ErrorMessage;
            }

            return Json(resultModel);
        }


        /// <summary>
        /// One region as text: country, then province and zip codes when the region has them.
        /// </summary>
        private string GenerateRegionCaption(ZoneRegion region, Dictionary<Identity, QuaroRo.Plugins.Core.Models.Country> countries, Dictionary<Identity, QuaroRo.Plugins.Core.Models.Province> provinces)
        {
            // Example: country "Canada", no province and zip "12345" give "Canada 12345", because
            // empty parts are dropped before joining with spaces.
            var readable = ToReadableZoneRegionViewModel(region, countries, provinces);
            return string.Join(" ", new[] { readable.CountryName, readable.ProvinceName, readable.ZipPostalCode }.Where(x => !string.IsNullOrEmpty(x)));
        }

        public IActionResult AddProviderZone(int shippingProviderId)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                return AccessDeniedView();
            }

            // The form carries the provider id in ShippingProviderId; its delivery date options
            // are filled with Identity.Empty here, while the POST passes the provider's identity.
            var model = new ZoneViewModel { ShippingProviderId = shippingProviderId };

            AddDeliveryDateOptions(model.DeliveryDates, Identity.Empty);

            model.Currency = GetPrimaryCurrencySymbol();

            return View(model);
        }

        [HttpPost]
        [AdminAntiForgery(false)]
        public IActionResult AddProviderZone(ZoneViewModel zone)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                return AccessDeniedView();
            }

            // As in EditProviderZone, the options are rebuilt before validation, so every
            // re-rendered form keeps its delivery dates.
            zone.Currency = GetPrimaryCurrencySymbol();
            AddDeliveryDateOptions(zone.DeliveryDates, IdentityConvertor.ToIdentity(zone.ShippingProviderId));

            if (!ModelState.IsValid)
            {
                return View(zone);
            }

            // The redirect uses zoneModel.Id as it stands after AddZone returns, not an id from
            // the posted form.
            var zoneModel = ToZone(zone);

            var addZoneOp = zonableShippingService.AddZone(zoneModel);
            if (!addZoneOp.IsSuccessful)
            {
                // On failure the form is shown again with the options already rebuilt above.
                notificationService.ErrorNotification(addZoneOp.ErrorMessage, false);
                return View(zone);
            }
            else
            {
                // isRedirect = true is passed so EditProviderZone can tell it was reached from
                // this add.
                return RedirectToAction(nameof(EditProviderZone), new { zoneId = IdentityConvertor.FromIdentity(zoneModel.Id), isRedirect = true });
            }
        }
    }
}
