/*
 * Serves the admin grids for a zone's regions and a shipping provider's weight brackets as JSON.
 * Every action first checks the plugin access permission, then calls the zonable shipping service.
 * Each service call returns an operation with IsSuccessful, Content and ErrorMessage. Success is
 * shaped into grid data or an empty reply, and failure into an error payload. Zone region rows are
 * made readable by resolving country and province names through the region service.
 */
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Services;
using QuaroRo.Plugins.ZonableShipping.Models;
using QuaroRo.Nop.Core.Controllers;
using QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure;
using QuaroRo.Nop.Plugins.ZonableShipping.ViewModels;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Core.Infrastructure;
using Nop.Data;
using Nop.Services.Plugins;
using Nop.Services.Security;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using System.Linq;


namespace QuaroRo.Nop.Plugins.ZonableShipping.Controllers
{
    public partial class ZonableShippingController : BaseQuaroRoController
    {
        #region Zones and Zone Regions 

        [HttpGet]
        public IActionResult GetZoneRegions(int zoneId)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                // A denied read answers with grid-shaped JSON rather than a view, so the grid's
                // data request still gets JSON back.
                return AccessDeniedKendoGridJson();
            }
            var result = new DataSourceResult();
            var zoneRegionsOperation = zonableShippingService.GetZoneRegions(IdentityConvertor.ToIdentity(zoneId));
            if (zoneRegionsOperation.IsSuccessful)
            {
                var regionService = ServiceFactory.CreateRegionService();
                // Both lookups are built once per request, so each zone region resolves its names
                // by Id without a service call per row. ToDictionary throws if two countries or
                // two provinces share an Id.
                var countriesDictionary = regionService.GetAllCountries().ToDictionary(c => c.Id);
                var provincesDictionary = regionService.GetAllProvinces().ToDictionary(p => p.Id);
                // Sorting happens after conversion, on the readable country name rather than on
                // any id.
                result.Data = zoneRegionsOperation.Content.Select(zoneRegion => ToReadableZoneRegionViewModel(zoneRegion, countriesDictionary, provincesDictionary)).OrderBy(r => r.CountryName).ToList();
                // Total counts the source rows. This equals the Data count because Select yields
                // exactly one view model per zone region.
                result.Total = zoneRegionsOperation.Content.Count;
            }
            else {
                // On failure only Errors is set, so the grid receives no Data and no Total.
                result.Errors = zoneRegionsOperation.ErrorMessage;
            }

            return Json(result);
        }

        [HttpPost]
        public IActionResult DeleteZoneRegion(ReadableZoneRegionViewModel zoneRegion)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                // Unlike the read actions, a denied delete answers with the access denied view,
                // not grid JSON.
                return AccessDeniedView();
            }
            var operation = zonableShippingService.DeleteZoneRegion(IdentityConvertor.ToIdentity(zoneRegion.Id));
            // Success answers with NullJsonResult. Failure answers with an object whose Errors
            // property carries the service's message.
            if (operation.IsSuccessful)
                return new NullJsonResult();
            else
                return Json(new { Errors = operation.ErrorMessage });
        }

        public IActionResult GetZoneAvailableRegions(int zoneId)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                return AccessDeniedKendoGridJson();
            }
            // PrepareZoneCountryAndProvinceViewModel builds the whole reply, taking the zone id
            // converted the same way as in GetZoneRegions.
            var result = PrepareZoneCountryAndProvinceViewModel(IdentityConvertor.ToIdentity(zoneId));

            return Json(result);
        }
        #endregion

        #region Weight Rates
        public JsonResult GetProviderWeights(int shippingProviderId)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                return AccessDeniedKendoGridJson();
            }
            var result = new DataSourceResult();
            var weightsOperation = zonableShippingService.GetWeights(IdentityConvertor.ToIdentity(shippingProviderId));
            if (weightsOperation.IsSuccessful)
            {
                // Rows are sorted by the upper limit To before conversion, so the grid lists price
                // brackets from lightest to heaviest whatever order the service returns.
                result.Data = weightsOperation.Content.OrderBy(w => w.To).Select(ConvertWeight).ToList();
                // Total counts the unsorted source list, which has the same size as the sorted and
                // converted Data.
                result.Total = weightsOperation.Content.Count;
            }
            else
                result.Errors = weightsOperation.ErrorMessage;

            return Json(result);
        }

        [HttpPost]
        public JsonResult AddProviderWeight([FromBody]WeightViewModel viewModel)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                // A denial is reported with the same localized operation-failed text as a service
                // failure, so the caller cannot tell the two apart.
                return Json(new SimpleJsonResult()
                {
                    Error = localizationService.GetResource(CoreStringResources.ExceptionCommonOperationFailed)
                });
            }
            // The weight is built from the posted model alone.
            var operation = zonableShippingService.AddWeights(ToWeight(viewModel));
            if (!operation.IsSuccessful)
            {
                // The service's own ErrorMessage is dropped here, and only the generic localized
                // message reaches the client.
                return Json(new SimpleJsonResult()
                {
                    Error = localizationService.GetResource(CoreStringResources.ExceptionCommonOperationFailed)
                });
            }
            // An empty SimpleJsonResult, with no Error set, is the success signal.
            return Json(new SimpleJsonResult());
        }

        /// <summary>
        /// Changes the upper limit of a weight bracket; answers like AddProviderWeight.
        /// </summary>
        [HttpPost]
        public JsonResult EditProviderWeight([FromBody]WeightViewModel viewModel)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                return Json(new SimpleJsonResult()
                {
                    Error = localizationService.GetResource(CoreStringResources.ExceptionCommonOperationFailed)
                });
            }
            // ToWeight converts the model exactly as in AddProviderWeight. The only difference is
            // that the service updates an existing weight instead of adding one.
            var operation = zonableShippingService.UpdateWeights(ToWeight(viewModel));
            if (!operation.IsSuccessful)
            {
                return Json(new SimpleJsonResult()
                {
                    Error = localizationService.GetResource(CoreStringResources.ExceptionCommonOperationFailed)
                });
            }
            return Json(new SimpleJsonResult());
        }

        [HttpPost]
        public JsonResult DeleteProviderWeight(WeightViewModel weight)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                // A denial here answers with grid JSON, as the read actions do.
                return AccessDeniedKendoGridJson();
            }
            var operation = zonableShippingService.DeleteWeight(IdentityConvertor.ToIdentity(weight.Id));
            // Success returns an empty object. Failure puts the message under ErrorMessage, not
            // under Errors as DeleteZoneRegion does.
            if (operation.IsSuccessful)
                return Json(new { });
            else
                return Json(new { ErrorMessage = operation.ErrorMessage });
        }
        #endregion
    }
}
