using System;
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
using Microsoft.AspNetCore.Mvc.Rendering;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Controllers
{
    public partial class ZonableShippingController : BaseQuaroRoController
    {
        public IActionResult EditShippingProvider(int shippingProviderId, bool isNewlyAdded = false)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                return AccessDeniedView();
            }

            var model = new ShippingProviderViewModel();

            var providerOp = zonableShippingService.LoadShippingProvider(_identifierService.GetIdentity(shippingProviderId));

            var storeService = StoreService;

            model.PrimaryCurrencySymbol = GetPrimaryCurrencySymbol();

            if (providerOp.IsSuccessful())
            {
                model.Id = _identifierService.GetIdentityValue(providerOp.Content.Identity);
                model.Name = providerOp.Content.Name;
                model.Description = providerOp.Content.Description;

                var allowedIdentities = storeService
                    .LoadStoresAvialbleTo(providerOp.Content)
                    .Select(s => s.Identity);

                model.SelectedStoreIds = allowedIdentities
                    .Select(i => _identifierService.GetIdentityValue(i))
                    .ToList();

                model.AvailableStores = storeService
                    .LoadAllStores()
                    .Select(s =>
                    {
                        var item = QuaroRoStoreDropdownViewModelMapper.GenerateFromStore(s).FormSelectListItem();
                        item.Selected = allowedIdentities.Contains(s.Identity);
                        return item;
                    })
                    .ToList();

                if (isNewlyAdded)
                {
                    notificationService.SuccessNotification(localizationService.GetFirstOrNameIfNotFound("Admin.Plugins.QuaroRo.ZonableShipping.ShippingProviderAdded"), false);
                }
            }
            else
            {
                model.AvailableStores = storeService
                    .LoadAllStores()
                    .Select(s => QuaroRoStoreDropdownViewModelMapper.GenerateFromStore(s).FormSelectListItem())
                    .ToList();
                
                notificationService.ErrorNotification(providerOp.Message, false);
            }
            return View(model);
        }

        [HttpPost]
        [AdminAntiForgery(false)]
        public IActionResult DeleteShippingProvider(ShippingProviderViewModel shippingProviderViewModel)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                return AccessDeniedView();
            }

            var removeProvideOp = zonableShippingService.Delete(_identifierService.GetIdentity(shippingProviderViewModel.Id));

            if (removeProvideOp.IsSuccessful())
            {
                return Ok();
            }
            else
            {
                return Json(CreateStringValue(removeProvideOp.Message));
            }

        }

        public IActionResult GetProviderZones(int shippingProviderId)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                return AccessDeniedDataTablesJson();
            }

            var resultModel = new DataSourceResult();

            var identity = _identifierService.GetIdentity(shippingProviderId);

            var zonesOp = zonableShippingService.LoadProviderZones(identity);

            var deliveryDates = zonableShippingService.LoadAllDeliveryDates();

            var zoneRegions = zonableShippingService.LoadProviderZoneRegions(identity);

            var regionService = RegionService;

            var regionLookup = regionService.GenerateRegionsLookUp();

            var countryLookup = regionService.GenerateCountriesLookUp();

            if (zonesOp.IsSuccessful())
            {
                resultModel.DataSource = zonesOp.Content
                    .Select(z => new ZoneShortViewModel()
                    {
                        Id = z.Identity,
                        CountryRegionPairCaptions = z.CountryRegionPairs.Select(p => GenerateRegionCaption(z, countryLookup, regionLookup)).ToList(),
                        RateCaptions = z.Rates.GenerateRateCaptions()
                    })
                    .ToList();

                resultModel.Total = zonesOp.Content.Count();
            }
            else
            {
                resultModel.ErrorMessage = zonesOp.Message;
            }

            return Json(resultModel);
        }


        public IActionResult AddProviderZone(int shippingProviderId)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                return AccessDeniedView();
            }

            var model = new ZoneViewModel { ShippingProviderId = shippingProviderId };

            AddDeliveryDates2(model.AvailableDeliveryDates, Identity.Empty);

            model.PrimaryCurrencySymbol = GetPrimaryCurrencySymbol();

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

            zone.PrimaryCurrencySymbol = GetPrimaryCurrencySymbol();

            if (!ModelState.IsValid)
            {
                return View(zone);
            }

            var zoneModel = ToZone(zone);

            var addZoneOp = zonableShippingService.AddZone(zoneModel);
            if (!addZoneOp.IsSuccessful())
            {
                notificationService.ErrorNotification(addZoneOp.Message, false);
                AddDeliveryDates2(zone.AvailableDeliveryDates, _identifierService.GetIdentity(zone.ShippingProviderId));
                return View(zone);
            }
            else
            {
                return RedirectToAction(nameof(EditProviderZone), new { zoneId = _identifierService.GetIdentityValue(zoneModel.Identity), isNewlyAdded = true });
            }
        }
    }
}
