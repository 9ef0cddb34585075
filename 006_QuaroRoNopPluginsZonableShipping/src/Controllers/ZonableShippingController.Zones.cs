/*
 * Admin actions for one shipping zone: showing and saving its edit form, deleting it, and adding a
 * country or province to it. Each action first checks the plugin's access permission and returns
 * the access-denied view if it fails. Both edit actions set the same view-data URL from the zone
 * id, fill the delivery-date choices and the primary currency symbol, and render the same form.
 * The zone service's operation results decide which notification or response follows. Adding a
 * region answers with the countries and provinces the zone can still take, built by the private
 * helper at the end.
 */
using QuaroRo.Nop.Core.Controllers;
using QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure;
using QuaroRo.Nop.Plugins.ZonableShipping.ViewModels;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Services;
using QuaroRo.Plugins.ZonableShipping.Models;
using DelegateBinding;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Services.Localization;
using Nop.Services.Messages;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using System;
using System.Linq;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Controllers
{
    public partial class ZonableShippingController : BaseQuaroRoController
    {
        #region Methods

        public IActionResult EditProviderZone(int zoneId, bool isRedirect = false)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
                return AccessDeniedView();

            ViewData[EmbeddedStrings.ReadString(5266)] = Url.Action(EmbeddedStrings.ReadString(5562), EmbeddedStrings.ReadString(1065), new { area = EmbeddedStrings.ReadString(1054), zoneId = zoneId });

            // A zone that is missing or could not be read gives an empty form. The error message is
            // only queued as a notification and does not stop the view from rendering.
            var operation = zonableShippingService.GetZone(IdentityConvertor.ToIdentity(zoneId));
            ZoneViewModel model = operation.Content == null ? new ZoneViewModel() : ToZoneViewModel(operation.Content);

            if (!operation.IsSuccessful)
                notificationService.ErrorNotification(operation.ErrorMessage, false);
            // The flag is the same view-data entry that a successful save in the POST action sets.
            if (isRedirect)
                ViewData[EmbeddedStrings.ReadString(5013)] = true;

            // The delivery-date list is built from the loaded zone's ProviderId, if a zone was
            // loaded.
            AddDeliveryDateOptions(model.DeliveryDates, operation.Content?.ShippingProviderId);
            model.Currency = GetPrimaryCurrencySymbol();

            return View(model);
        }

        /// <summary>
        /// The currency and delivery-date options are filled before validation, so a form shown
        /// again after failed validation or a failed update still has them.
        /// </summary>
        [HttpPost, AdminAntiForgery]
        public IActionResult EditProviderZone(ZoneViewModel zone)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
                return AccessDeniedView();

            ViewData[EmbeddedStrings.ReadString(5266)] = Url.Action(EmbeddedStrings.ReadString(5562), EmbeddedStrings.ReadString(1065), new { area = EmbeddedStrings.ReadString(1054), zoneId = zone.Id });

            zone.Currency = GetPrimaryCurrencySymbol();
            // The options come from the posted ShippingProviderId, not from a stored zone as in
            // the GET action.
            AddDeliveryDateOptions(zone.DeliveryDates, IdentityConvertor.ToIdentity(zone.ShippingProviderId));

            if (!ModelState.IsValid)
                return View(zone);
            else
            {
                OperationResult operation = zonableShippingService.UpdateZone(ToZone(zone));
                if (!operation.IsSuccessful)
                    notificationService.ErrorNotification(operation.ErrorMessage, true);
                else
                {
                    ViewData[EmbeddedStrings.ReadString(5013)] = true;
                    notificationService.SuccessNotification(localizationService.GetResource("Admin.Common.DataSuccessfullyUpdated"), false);
                }

                // On both success and failure the posted model is rendered again, not redirected,
                // so the form keeps the values that were submitted.
                return View(zone);
            }
        }

        [HttpPost, AdminAntiForgery]
        public IActionResult DeleteProviderZone(ZoneViewModel zone)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
                return AccessDeniedView();

            var resultOperation = zonableShippingService.DeleteZone(IdentityConvertor.ToIdentity(zone.Id));

            // Both branches answer with status 200: success has an empty body and failure a JSON
            // object with Message, so the caller must read the body to tell them apart.
            if (resultOperation.IsSuccessful)
                return Ok();
            else
                return Json(new { Message = resultOperation.ErrorMessage });
        }

        [HttpPost, AdminAntiForgery]
        public IActionResult AddZoneRegion(ZoneRegionViewModel viewModel)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
                return AccessDeniedView();

            // A ProvinceId of zero or less leaves ProvinceId null, which the helper below treats
            // as the whole country being in the zone. For example, CountryId 4 with ProvinceId 0
            // adds all of country 4.
            ZoneRegion model = new ZoneRegion()
            {
                ZoneId = IdentityConvertor.ToIdentity(viewModel.ZoneId),
                CountryId = IdentityConvertor.ToIdentity(viewModel.CountryId),
                ProvinceId = viewModel.ProvinceId > 0 ? IdentityConvertor.ToIdentity(viewModel.ProvinceId) : null
            };

            var operation = zonableShippingService.AddZoneRegion(model);
            // Unlike DeleteProviderZone, a failure here gives status 400. Success returns the
            // refreshed list of regions still available, so the added region no longer appears in
            // it.
            if (operation.IsSuccessful)
            {
                ZoneCountriesAndProvincesViewModel countryProvinceModel = PrepareZoneCountryAndProvinceViewModel(IdentityConvertor.ToIdentity(viewModel.ZoneId));
                return Json(countryProvinceModel);
            }
            else
                return BadRequest(new { Message = operation.ErrorMessage });
        }

        /// <summary>
        /// The countries, each with its provinces, that can still be added to the zone: a country
        /// the zone holds as a whole is left out, and so is a province the zone already holds.
        /// </summary>
        private ZoneCountriesAndProvincesViewModel PrepareZoneCountryAndProvinceViewModel(Identity zoneId)
        {
            var viewModel = new ZoneCountriesAndProvincesViewModel();
            var zoneRegions = zonableShippingService.GetZoneRegions(zoneId);
            // A failed read returns a model with Error set and no countries, and AddZoneRegion
            // still sends it as a success.
            if (!zoneRegions.IsSuccessful)
            {
                viewModel.Error = zoneRegions.ErrorMessage;
                return viewModel;
            }

            var regionService = ServiceFactory.CreateRegionService();
            // All provinces are read in one call and grouped by country, not once per country.
            var provincesByCountry = regionService.GetAllProvinces().ToLookup(p => p.CountryId);
            foreach (var country in regionService.GetAllCountries())
            {
                // For example, if the zone holds country A with no province, A is skipped; if it
                // holds provinces 3 and 5 of country B, B is listed without them. A country whose
                // provinces are all taken is still listed, with an empty province list.
                var countryRegions = zoneRegions.Content.Where(r => r.CountryId == country.Id).ToList();
                if (countryRegions.Any(r => r.ProvinceId == null))
                    continue;

                var countryViewModel = new ZoneCountryViewModel { Id = IdentityConvertor.FromIdentity(country.Id), Name = country.Name };
                // Indexing a lookup with a key it lacks yields an empty sequence, so a country
                // with no provinces is still listed, with no provinces.
                foreach (var province in provincesByCountry[country.Id])
                {
                    if (countryRegions.Any(r => r.ProvinceId == province.Id))
                        continue;
                    countryViewModel.Provinces.Add(new ZoneProvinceViewModel { Id = IdentityConvertor.FromIdentity(province.Id), Name = province.Name });
                }
                viewModel.Countries.Add(countryViewModel);
            }

            return viewModel;
        }

        #endregion
    }
}
