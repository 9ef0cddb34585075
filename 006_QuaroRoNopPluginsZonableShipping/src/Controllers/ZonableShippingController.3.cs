using System;
using System.Linq;
using QuaroRo.Nop.Core.Controllers;
using QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure;
using QuaroRo.Nop.Plugins.ZonableShipping.ViewModels;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Services;
using QuaroRo.Plugins.ZonableShipping.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Infrastructure;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Framework.Mvc.Filters;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Controllers
{
    public partial class ZonableShippingController : BaseQuaroRoController
    {
        #region Actions

        /// <summary>
        /// Saves the delivery dates.
        /// </summary>
        /// <param name="model">The model.</param>
        [AdminAntiForgery]
        [HttpPost]
        public ActionResult EditDeliveryDates(DeliveryDatesViewModel model)
        {
            // The permission check comes first so unauthorized users never reach validation or the
            // save.
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                return AccessDeniedView();
            }

            if (!ModelState.IsValid)
            {
                // An invalid model is shown again unchanged, with nothing written.
                return View(model);
            }
            
            var deliveryDatesEntry = new DeliveryDates()
            {
                    StoreId = GetActiveStoreId(),
                    Name = model.Name,
                    Monday = model.Monday,
                    Tuesday = model.Tuesday,
                    Wednesday = model.Wednesday,
                    Thursday = model.Thursday,
                    Friday = model.Friday,
                    Saturday = model.Saturday,
                    Sunday = model.Sunday,
                    NextDayEnabled = model.NextDayEnabled,
                    DayOfMonth = model.DayOfMonth,
                    TimeExpression = model.TimeExpression,
                    ExcludedDates = model.ExcludedDates,
                    MaxPeriods = model.MaxPeriods,
                    ValueType = model.ValueType,
                    OptionType = model.OptionType
                };

            var operationResult =
                zonableShippingService.SaveDeliveryDate(deliveryDatesEntry);

            if (operationResult.Success)
            {
                // Runs only after a successful save, so localized names attach to the entry just
                // stored; a failed save leaves no orphaned translations.
                SaveLocalizedNames(deliveryDatesEntry, model);
                ViewBag.EditDeliveryDates = true;
                notificationService.SuccessNotification(localizationService.GetResource("Admin.Catalog.DeliveryDates.Updated"), true);
            }
            else
            {
                notificationService.ErrorNotification(operationResult.ErrorMessage, true);
            }

            return View(model);
        }

        /// <summary>
        /// Saves the delivery dates localized.
        /// </summary>
        /// <param name="deliveryDates">The delivery dates.</param>
        /// <param name="model">The model.</param>
        private void SaveLocalizedNames(DeliveryDates deliveryDates, DeliveryDatesViewModel model)
        {
            // Errors here are logged and swallowed, so the main save still reports success even if
            // some translations were not stored.
            try
            {
                // Each locale is saved on its own; an exception stops the loop, and later
                // languages are skipped.
                foreach (var localized in model.Locales)
                {
                    localizationItemService.SaveLocalizedValue(deliveryDates, a => a.Name, localized.Name, localized.LanguageId);
                }
            }
            catch (Exception ex)
            {
                Log.Error(nameof(SaveLocalizedNames), ex);
            }
        }

        /// <summary>
        /// Deletes the delivery dates.
        /// </summary>
        /// <param name="model">The model.</param>
        [AdminAntiForgery]
        [HttpPost]
        public JsonResult DeleteDeliveryDates(DeliveryDatesViewModel model)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                // The JSON variant of access denied is used because this action is called by the
                // grid, not rendered as a page.
                return AccessDeniedDataTablesJson();
            }
            
            // Deletion is keyed by the active store and the schedule name, not by an id, so only
            // the name from the posted model matters.
            var operationResult = zonableShippingService.DeleteDeliveryDates(GetActiveStoreId(), model.Name);
            if (operationResult.Success)
            {
                // An empty JSON object signals success to the grid; on failure the error message
                // is wrapped as a string value instead.
                return Json(new { });
            }
            
            return Json(CreateStringValue(operationResult.ErrorMessage));
        }

        public IActionResult GetShippingProviders()
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                return AccessDeniedView();
            }
            
            var result = new DataSourceResult();
            var operationContentResult = zonableShippingService.GetAllShippingProviders();
            if (operationContentResult.Success)
            {
                // If the service call fails, the grid gets an empty result with no data and total
                // zero rather than an error.
                result.Data = operationContentResult.Content
                    .Select(ConvertShippingProvider)
                    .ToList();

                // Total counts every provider, since the list is not paged here.
                result.Total = operationContentResult.Content.Count;
            }
            
            return Json(result);
        }

        public IActionResult AddShippingProvider()
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                return AccessDeniedView();
            }
            
            var storeService = GetService<IStoreService>();
            var model = new ShippingProviderViewModel()
            {
                Stores = storeService.GetAllStores().Select(x => new SelectListItem(){ Value = x.Id.ToString(), Text = x.Name}).ToList()
            };
            return View(model);
        }

        #endregion
    }
}
