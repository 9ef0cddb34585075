using QuaroRo.Nop.Core.Controllers;
using QuaroRo.Nop.Plugins.ZonableShipping.Extensions;
using QuaroRo.Nop.Plugins.ZonableShipping.Extensions.Mapping;
using QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure;
using QuaroRo.Nop.Plugins.ZonableShipping.ViewModels;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Constants;
using QuaroRo.Plugins.Core.Extensions;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Extensions;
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
                var accessDeniedMsg = localizationService.Value(CoreStringResources.ExceptionNotSufficientPermissions);
                return AccessDeniedView(accessDeniedMsg);
            }

            var viewModel = new UIValuesZoneEditor();
            viewModel.EditorFormDeliveryDatesSelectorLabelText = Url.Action(
                "GetZoneDeliveryDates",
                "ZonableShipping",
                new
                {
                    area = AreaNames.Admin,
                    zoneId = zoneId,
                });
            viewModel.EditorFormDeliveryDatesSelectorListText = Url.Action(
                "GetZoneTimeSlots",
                "ZonableShipping",
                new
                {
                    area = AreaNames.Admin,
                    zoneId = zoneId,
                });
            viewModel.EditorFormDeliveryDatesSelectorHint = Url.Action(
                "EditZoneTimeSlots",
                "ZonableShipping",
                new
                {
                    area = AreaNames.Admin,
                    zoneId = zoneId,
                });
            viewModel.EditorFormTimeSlotsSelectorLabelText = Url.Action(
                "GetDeliveryDates",
                "ZonableShipping",
                new
                {
                    area = AreaNames.Admin,
                });

            viewModel.EditorFormTimeSlotsListListText = localizationService.Value(ZonableShippingLocalizationStrings.Editor_Form_TimeSlotsSelector_ListText);
            viewModel.EditorFormTimeSlotShortHint = localizationService.Value(ZonableShippingLocalizationStrings.Editor_Form_TimeSlotSelector_Hint);
            viewModel.EditorFormTimeSlotFromTimeLabelText = localizationService.Value(ZonableShippingLocalizationStrings.Editor_Form_TimeSlotSelector_FromTime_Label);
            AddCommonLabels(viewModel);

            return Json(viewModel);
        }

        private void AddCommonLabels(UIValuesCommon viewModel)
        {
            viewModel.ProgressSavingDataText = localizationService.Value(ZonableShippingLocalizationStrings.Editor_UI_ProgressSavingDataText);
            viewModel.ValidationFormIncompleteText = localizationService.Value(ZonableShippingLocalizationStrings.Editor_UI_ValidationFormIncompleteText);
            viewModel.ValidationOneDateAtLeastRequired = localizationService.Value(ZonableShippingLocalizationStrings.Editor_UI_ValidationOneDateAtLeastRequired);
            viewModel.ConfirmDeleteText = localizationService.Value(ZonableShippingLocalizationStrings.Editor_UI_ConfirmDeleteText);
            viewModel.ConfirmUnsavedChangesMsgText = localizationService.Value(ZonableShippingLocalizationStrings.Editor_UI_DialogText_ConfirmUnsavedChanges);
            viewModel.ConfirmUnsavedChangesYesText = localizationService.Value(ZonableShippingLocalizationStrings.Editor_UI_DialogText_ConfirmUnsavedChanges_Yes);
            viewModel.ConfirmUnsavedChangesNoText = localizationService.Value(ZonableShippingLocalizationStrings.Editor_UI_DialogText_ConfirmUnsavedChanges_No);
            viewModel.ConfirmUnsavedChangesCancelText = localizationService.Value(ZonableShippingLocalizationStrings.Editor_UI_DialogText_ConfirmUnsavedChanges_Cancel);
        }

        #endregion

        #region Delivery dates

        public IActionResult GetDeliveryDates()
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
                return AccessDeniedView();

            var viewModel = new DataSourceResult();
            var result = zonableShippingService.GetDeliveryDates();
            if (result.IsSuccess)
            {
                viewModel.Data = result.Content.Select(ToDeliveryDatesViewModel);
                viewModel.Total = result.Content.Count();
            }
            else
            {
                viewModel.Errors = result.ErorrMessage;
            }

            return Json(viewModel);
        }

        public ActionResult AddDeliveryDates(int deliveryDateId = 0)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
                return AccessDeniedView();

            var viewModel = new DeliveryDatesViewModel();
            viewModel.Id = deliveryDateId;

            if (deliveryDateId != 0)
            {
                var result = zonableShippingService.GetDeliveryDates(x => x.Id == deliveryDateId);
                if (result.IsSuccess)
                {
                    viewModel = result.Content.ToViewModel();
                    AddLocales(languageService, viewModel.Locales, (locale, languageId) =>
                    {
                        locale.Name = localizationService.GetLocalized(result.Content, x => x.Name, languageId);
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

            if (!ModelState.IsValid)
                return View(viewModel);

            var dbDeliveryDates = new DeliveryDates
            {
                Name = viewModel.Name,
            };

            var result = zonableShippingService.Save<DeliveryDates>(dbDeliveryDates);

            if (result.IsSuccess)
            {
                SaveLocalizedNames(dbDeliveryDates, viewModel);
                notificationService.SuccessNotification(localizationService.Value(ZonableShippingLocalizationStrings.Admin_Message_Update_Success));

                ModelState.Clear();
                ViewBag.RefreshPage = true;

                viewModel = new DeliveryDatesViewModel();
                AddLocales(languageService, viewModel.Locales);
            }
            else
                notificationService.ErrorNotification(result.ErorrMessage);

            return View(viewModel);
        }

        public ActionResult EditDeliveryDates(int deliveryDatesId)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
                return AccessDeniedView();

            var dataResult = zonableShippingService.GetDeliveryDates(x => x.Id == deliveryDatesId);
            DeliveryDatesViewModel viewModel;
            if (!dataResult.IsSuccess)
            {
                viewModel = new DeliveryDatesViewModel();
                notificationService.ErrorNotification(dataResult.ErorrMessage);
            }
            else
                viewModel = ToDeliveryDatesViewModel2(dataResult.Content);

            AddLocales(languageService, viewModel.Locales);

            return View(viewModel);
        }

        #endregion

        #endregion
    }
}
