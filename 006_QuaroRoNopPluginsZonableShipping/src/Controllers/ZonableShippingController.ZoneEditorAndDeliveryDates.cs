/*
 * Admin actions for the zone editor's client settings and for delivery dates. GetUiValuesZone
 * returns JSON holding the URLs of the region actions for one zone and the localized labels the
 * editor shows. The delivery date actions list all entries as grid JSON, show a form that adds or
 * edits one entry, save its per-language names through localizationItemService, and show an edit
 * form. Every action checks the plugin access permission first.
 */
using QuaroRo.Nop.Core.Controllers;
using QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure;
using QuaroRo.Nop.Plugins.ZonableShipping.ViewModels;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Services;
using QuaroRo.Plugins.ZonableShipping.Models;
using Microsoft.AspNetCore.Mvc;
using Nop.Services.Catalog;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Framework;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using System;
using System.Linq;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Controllers
{
    public partial class ZonableShippingController : BaseQuaroRoController
    {
        #region Methods

        #region ZoneEditor

        public IActionResult GetUiValuesZone(int zoneId)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                // Denial answers with grid error JSON carrying the localized permission message,
                // not with a view.
                var accessDeniedMsg = localizationService.GetResource(CoreStringResources.ExceptionNotSufficientPermissions);
                return ErrorForKendoGridJson(accessDeniedMsg);
            }

            var viewModel = new UIValuesZoneEditor();
            // All four URLs carry the same zoneId and the admin area, so every client call stays
            // tied to this one zone.
            viewModel.GetUrlAvailableRegions = Url.Action(
                nameof(GetZoneAvailableRegions),
                "ZonableShipping",
                new
                {
                    area = AreaNames.Admin,
                    zoneId = zoneId,
                });
            viewModel.GetZoneRegions = Url.Action(
                nameof(GetZoneRegions),
                "ZonableShipping",
                new
                {
                    area = AreaNames.Admin,
                    zoneId = zoneId,
                });
            viewModel.AddZoneRegion = Url.Action(
                nameof(AddZoneRegion),
                "ZonableShipping",
                new
                {
                    area = AreaNames.Admin,
                    zoneId = zoneId,
                });
            // The remove URL points at DeleteZoneRegion.
            viewModel.RemoveZoneRegion = Url.Action(
                nameof(DeleteZoneRegion),
                "ZonableShipping",
                new
                {
                    area = AreaNames.Admin,
                    zoneId = zoneId,
                });

            viewModel.LabelCountry = localizationService.GetResource(ZonableStringResources.TitleCountry);
            viewModel.LabelProvince = localizationService.GetResource(ZonableStringResources.TitleProvinceOrState);
            viewModel.LabelZip = localizationService.GetResource(ZonableStringResources.TitleZipCode);
            // The shared labels are added after the region labels on the same model.
            AddCommonLabels(viewModel);

            return Json(viewModel);
        }

        /// <summary>
        /// The four button texts use the host's "Admin.Common.*" resource keys, while the other
        /// labels come from plugin resources; LabelName uses the provider-name resource.
        /// </summary>
        private void AddCommonLabels(UIValuesCommon viewModel)
        {
            viewModel.LabelId = localizationService.GetResource(ZonableStringResources.TitleId);
            viewModel.LabelName = localizationService.GetResource(ZonableStringResources.LabelShippingProviderName);
            viewModel.LabelIsActive = localizationService.GetResource(ZonableStringResources.LabelIsActive);
            viewModel.Stores = localizationService.GetResource(ZonableStringResources.LabelStores);
            viewModel.EditButton = localizationService.GetResource("Admin.Common.Edit");
            viewModel.DeleteButton = localizationService.GetResource("Admin.Common.Delete");
            viewModel.CancelButton = localizationService.GetResource("Admin.Common.Cancel");
            viewModel.UpdateButton = localizationService.GetResource("Admin.Common.Update");
        }

        #endregion

        #region Delivery dates

        public IActionResult GetDeliveryDates()
        {
            // Denial returns a view here even though the success answer is JSON.
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
                return AccessDeniedView();

            var viewModel = new DataSourceResult();
            var result = zonableShippingService.GetDeliveryDates();
            if (result.IsSuccessful)
            {
                // Data holds a deferred query, so the mapping runs when the JSON is written, while
                // Count enumerates Content separately.
                viewModel.Data = result.Content.Select(ToDeliveryDatesViewModel);
                viewModel.Total = result.Content.Count();
            }
            else
            {
                viewModel.Errors = result.ErrorMessage;
            }

            return Json(viewModel);
        }

        public ActionResult AddDeliveryDates(int deliveryDateId = 0)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
                return AccessDeniedView();

            var viewModel = new DeliveryDatesViewModel();
            viewModel.Id = deliveryDateId;

            // An id of 0 means a new entry with empty locales; a failed load leaves the model with
            // only its Id, no locales and no notice.
            if (deliveryDateId != 0)
            {
                var result = zonableShippingService.GetDeliveryDate(IdentityConvertor.ToIdentity(deliveryDateId));
                if (result.IsSuccessful)
                {
                    viewModel = ToDeliveryDatesViewModel(result.Content);
                    AddLocales(languageService, viewModel.Locales, (locale, languageId) =>
                    {
                        // GetLocalized runs with returnDefaultValue true, so languages with no
                        // stored name, or a store with a single published language, show the
                        // entry's own Name.
                        locale.Name = localizationItemService.GetLocalized(result.Content, x => x.Name, languageId);
                    });
                }
            }
            else
                AddLocales(languageService, viewModel.Locales);

            return View(viewModel);
        }

        [HttpPost]
        [AdminAntiForgery(false)]
        public ActionResult AddDeliveryDates(DeliveryDatesViewModel viewModel)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
                return AccessDeniedView();

            // An invalid post shows the form again exactly as posted, locales included.
            if (!ModelState.IsValid)
                return View(viewModel);

            var dbDeliveryDates = new DeliveryDates
            {
                Id = IdentityConvertor.ToIdentity(viewModel.Id),
                Name = viewModel.Name,
            };

            // A form opened for an existing entry (deliveryDateId above) posts its Id back and
            // updates that entry.
            var result = viewModel.Id == 0 ? zonableShippingService.AddDeliveryDate(dbDeliveryDates) : zonableShippingService.UpdateDeliveryDate(dbDeliveryDates);

            if (result.IsSuccessful)
            {
                // Per-language names are saved only after the add or update succeeds, so a failed
                // save writes no localized names.
                SaveLocalizedNames(dbDeliveryDates, viewModel);
                // The same added-message resource is shown for adds and for updates.
                notificationService.SuccessNotification(localizationService.GetResource(ZonableStringResources.SuccessMessageDeliveryDatesAdded));

                // Clearing ModelState stops the posted values from overriding the fresh empty
                // model when the form is rendered.
                ModelState.Clear();
                // The refresh flag is set for the view only on success.
                ViewBag.RefreshPage = true;

                // After success the form is reset to a new entry with Id 0, so the next submit
                // adds another entry rather than updating this one.
                viewModel = new DeliveryDatesViewModel();
                AddLocales(languageService, viewModel.Locales);
            }
            else
                notificationService.ErrorNotification(result.ErrorMessage);

            return View(viewModel);
        }

        public ActionResult EditDeliveryDates(int deliveryDatesId)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
                return AccessDeniedView();

            // This edit path builds its model with CreateDeliveryDatesViewModel, whereas
            // AddDeliveryDates uses ToDeliveryDatesViewModel.
            var dataResult = zonableShippingService.GetDeliveryDate(IdentityConvertor.ToIdentity(deliveryDatesId));
            DeliveryDatesViewModel viewModel;
            if (!dataResult.IsSuccessful)
            {
                // On a failed load the form is empty but still gets one locale per language, plus
                // the service's error message.
                viewModel = new DeliveryDatesViewModel();
                notificationService.ErrorNotification(dataResult.ErrorMessage);
                AddLocales(languageService, viewModel.Locales);
            }
            else
            {
                viewModel = CreateDeliveryDatesViewModel(dataResult.Content);
                // Each language's name is filled through GetLocalized, falling back to the entry's
                // own Name when none is stored.
                AddLocales(languageService, viewModel.Locales, (locale, languageId) =>
                {
                    locale.Name = localizationItemService.GetLocalized(dataResult.Content, x => x.Name, languageId);
                });
            }

            return View(viewModel);
        }

        #endregion

        #endregion
    }
}
