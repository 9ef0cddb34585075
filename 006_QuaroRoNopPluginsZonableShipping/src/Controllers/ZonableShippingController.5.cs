using QuaroRo.Nop.Core.Controllers;
using QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure;
using QuaroRo.Nop.Plugins.ZonableShipping.ViewModels;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Interfaces.Platform;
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

namespace QuaroRo.Nop.Plugins.ZonableShipping.Controllers
{
    [AuthorizeAdmin]
    [Area("Admin")]
    public partial class ZonableShippingController : BaseQuaroRoController
    {
        #region Dependencies

        private readonly QuaroRo.Plugins.ZonableShipping.Interfaces.Services.IZonableShippingService zonableShippingService;
        private readonly global::Nop.Services.Security.IPermissionService permissionService;
        private readonly INotificationService notificationService;
        private readonly QuaroRo.Plugins.Core.Interfaces.Platform.ILocalizationService localizationService;

        #endregion Dependencies

        #region Methods

        /// <summary>
        /// Loads one zone for editing. When isRedirect is true, the view also gets the flag the
        /// POST action sets after a successful save.
        /// </summary>
        public IActionResult EditProviderZone(int zoneId, bool isRedirect = false)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
                return AccessDeniedView();

            ViewData[EmbeddedStrings.ReadString(5266)] = Url.Action(EmbeddedStrings.ReadString(5562), EmbeddedStrings.ReadString(1065), new { area = EmbeddedStrings.ReadString(1054), zoneId = zoneId });

            // The result's Content is used below even when the lookup fails. The error message is
            // only queued as a notification and does not stop the view from rendering.
            var operation = zonableShippingService.GetZoneById(IdentityFactory.Create(zoneId));
            ZoneViewModel model = ToZoneViewModel(operation.Content);

            if (!operation.IsSuccess)
                notificationService.ErrorNotification(operation.Message, false);
            if (isRedirect)
                ViewData[EmbeddedStrings.ReadString(5013)] = true;

            // The delivery-date list is built from the loaded zone's ProviderId, so it always
            // needs operation.Content to be set.
            AddDeliveryDates2(model.AvailableDeliveryDates, operation.Content.ProviderId);
            model.CurrencySymbol = GetPrimaryCurrencySymbol();

            return View(model);
        }

        /// <summary>
        /// Rebuilds the currency symbol and delivery dates before validation. A form re-rendered
        /// after an invalid post would otherwise lose the dropdown options and the symbol.
        /// </summary>
        [HttpPost, AdminAntiForgery]
        public IActionResult EditProviderZone(ZoneViewModel zone)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
                return AccessDeniedView();

            ViewData[EmbeddedStrings.ReadString(5266)] = Url.Action(EmbeddedStrings.ReadString(5562), EmbeddedStrings.ReadString(1065), new { area = EmbeddedStrings.ReadString(1054), zoneId = zone.ZoneId });

            zone.CurrencySymbol = GetPrimaryCurrencySymbol();
            AddDeliveryDates2(zone.AvailableDeliveryDates, IdentityFactory.Create(zone.ProviderId));

            if (!ModelState.IsValid)
                return View(zone);
            else
            {
                OperationResult operation = zonableShippingService.SaveZone(ToZone(zone));
                if (!operation.IsSuccess)
                    notificationService.ErrorNotification(operation.Message, true);
                else
                {
                    ViewData[EmbeddedStrings.ReadString(5013)] = true;
                    notificationService.SuccessNotification(localizationService.GetResource("Admin.Common.DataSuccessfullyUpdated"), false);
                }

                // The submitted model is returned as posted in both the success and failure cases,
                // with no redirect and no reload from the service.
                return View(zone);
            }
        }

        [HttpPost, AdminAntiForgery]
        public IActionResult DeleteProviderZone(ZoneViewModel zone)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
                return AccessDeniedView();

            var resultOperation = zonableShippingService.DeleteZone(IdentityFactory.Create(zone.ZoneId));

            // A successful delete returns an empty 200. A failure also returns 200, carrying a
            // JSON object with Message, so the client has to look at the body to tell them apart.
            if (resultOperation.IsSuccess)
                return Ok();
            else
                return Json(new { resultOperation.Message });
        }

        [HttpPost, AdminAntiForgery]
        public IActionResult AddZoneRegion(ZoneRegionViewModel viewModel)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
                return AccessDeniedView();

            ZoneRegion model = new ZoneRegion()
            {
                ZoneId = IdentityFactory.Create(viewModel.ZoneId),
                CountryId = IdentityFactory.Create(viewModel.CountryId),
                ProvinceId = viewModel.ProvinceId > 0 ? IdentityFactory.Create(viewModel.ProvinceId) : null,
                ZoneRegionId = viewModel.ZoneRegionId
            };

            var operation = zonableShippingService.SaveZoneRegion(model);
            if (operation.IsSuccess)
            {
                // After a save, the full country/province list of the zone is returned so the
                // client can redraw it. A failure returns 400 with Message.
                ZoneCountriesAndProvincesViewModel countryProvinceModel = PrepareZoneCountryAndProvinceViewModel(IdentityFactory.Create(viewModel.ZoneId));
                return Json(countryProvinceModel);
            }
            else
                return BadRequest(new { Message = operation.Message });
        }

        #endregion
    }
}
