/*
 * Admin actions for editing and deleting delivery date entries and for listing and creating
 * shipping providers, each checking the same plugin permission before any service call. Edits and
 * additions build a domain object from the posted view model, pass it to the zonable shipping
 * service, and branch on the operation result. On success they show a notification, save localized
 * names or redirect; on failure they show the service's error message. Ids cross between view
 * models and domain objects through IdentityConvertor in both directions.
 */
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
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                return AccessDeniedView();
            }

            // Invalid input re-renders the form with the posted values without calling the
            // service.
            if (!ModelState.IsValid)
            {
                return View(model);
            }
            
            // Only Id and Name are copied; the posted id is converted to a domain identity before
            // the update.
            var deliveryDatesEntry = new DeliveryDates()
            {
                    Id = IdentityConvertor.ToIdentity(model.Id),
                    Name = model.Name
                };

            var operationResult =
                zonableShippingService.UpdateDeliveryDate(deliveryDatesEntry);

            if (operationResult.IsSuccessful)
            {
                // Localized names are written only after the base entry update succeeds, so a
                // failed update leaves the localized values untouched.
                SaveLocalizedNames(deliveryDatesEntry, model);
                ViewBag.EditDeliveryDates = true;
                notificationService.SuccessNotification(localizationService.GetResource("Admin.Catalog.DeliveryDates.Updated"), true);
            }
            else
            {
                notificationService.ErrorNotification(operationResult.ErrorMessage, true);
            }

            // Both outcomes return the same view with the posted model rather than redirecting.
            return View(model);
        }

        /// <summary>
        /// Saves the delivery dates localized.
        /// </summary>
        /// <param name="deliveryDates">The delivery dates.</param>
        /// <param name="model">The model.</param>
        private void SaveLocalizedNames(DeliveryDates deliveryDates, DeliveryDatesViewModel model)
        {
            // The catch sits outside the loop, so an exception on one locale skips the remaining
            // locales. It is logged and swallowed, and the calling action still shows its success
            // notification.
            try
            {
                foreach (var localized in model.Locales)
                {
                    localizationItemService.SaveLocalizedValue(deliveryDates, a => a.Name, localized.Name, localized.LanguageId);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(nameof(SaveLocalizedNames), ex);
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
                return AccessDeniedDataTablesJson();
            }
            
            // Deletion is keyed by the id of the posted model.
            var operationResult = zonableShippingService.DeleteDeliveryDate(IdentityConvertor.ToIdentity(model.Id));
            // An empty object tells the data-table caller that the delete succeeded; on failure
            // the service's message is wrapped by CreateErrorsValue.
            if (operationResult.IsSuccessful)
            {
                return Json(new { });
            }
            
            return Json(CreateErrorsValue(operationResult.ErrorMessage));
        }

        /// <summary>
        /// Returns grid-shaped JSON with the converted providers in Data and their count in Total;
        /// if the service call fails, neither is assigned and an empty result is returned instead
        /// of an error.
        /// </summary>
        public IActionResult GetShippingProviders()
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                return AccessDeniedView();
            }
            
            var result = new DataSourceResult();
            var operationContentResult = zonableShippingService.GetShippingProviders();
            if (operationContentResult.IsSuccessful)
            {
                result.Data = operationContentResult.Content
                    .Select(ConvertShippingProvider)
                    .ToList();

                // Total uses the service list's count, which matches Data because Select maps each
                // provider to exactly one item.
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
            
            // Builds the store choices for an empty form, with each store's identity converted
            // back to its plain id as the option value and its name as the text.
            var storeService = ServiceFactory.CreateStoreService();
            var model = new ShippingProviderViewModel()
            {
                AvailableStores = storeService.GetAllStores().Select(x => new SelectListItem(){ Value = IdentityConvertor.FromIdentity(x.Id).ToString(), Text = x.Name}).ToList()
            };
            return View(model);
        }

        [HttpPost]
        [AdminAntiForgery(false)]
        public IActionResult AddShippingProvider(ShippingProviderViewModel model)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                return AccessDeniedView();
            }

            if (!ModelState.IsValid)
            {
                // AvailableStores is rebuilt from SelectedStoreIds on every re-render, since the
                // redisplayed form needs its store options again.
                model.AvailableStores = ToStoreSelectList(model.SelectedStoreIds);
                return View(model);
            }

            var shippingProvider = ToShippingProvider(model);
            var operationResult = zonableShippingService.AddShippingProvider(shippingProvider);
            if (!operationResult.IsSuccessful)
            {
                notificationService.ErrorNotification(operationResult.ErrorMessage, false);
                model.AvailableStores = ToStoreSelectList(model.SelectedStoreIds);
                return View(model);
            }

            // The edit page shows the "added" message when isNewlyAdded is set.
            return RedirectToAction(nameof(EditShippingProvider), new { shippingProviderId = IdentityConvertor.FromIdentity(shippingProvider.Id), isNewlyAdded = true });
        }

        #endregion
    }
}
