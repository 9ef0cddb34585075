using System;
using QuaroRo.Nop.Plugins.ZonableShipping.Searvices.Interfaces;
using Microsoft.AspNetCore.Mvc;
using QuaroRo.Plugins.Core.Base;
using QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure.Interfaces;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using QuaroRo.Nop.Core.Controllers;
using QuaroRo.Nop.Plugins.ZonableShipping.ViewModels;
using QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure;
using Nop.Services.Security;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core;
using Nop.Services.Directory;
using Nop.Core.Domain.Directory;
using Nop.Services.Messages;
using Nop.Web.Framework.Mvc.Filters;
using QuaroRo.Plugins.ZonableShipping.Helpers;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Services;
using QuaroRo.Plugins.ZonableShipping.Entities;
using QuaroRo.Nop.Plugins.ZonableShipping.ViewModels.Measures;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Controllers
{
    [Area("Admin")]
    [AuthorizeAdmin]
    public partial class ZonableShippingController : BaseQuaroRoController
    {
        private readonly IZonableShippingService zonableShippingService;
        private readonly ILanguageService languageService;
        private readonly IPermissionService permissionService;
        private readonly ICurrencyService currencyService;
        private readonly CurrencySettings currencySettings;
        private readonly INotificationService notificationService;
        private readonly QuaroRo.Plugins.Core.Interfaces.Platform.ILocalizationService localizationService;
        private readonly ILocalizationItemService localizationItemService;
        private readonly QuaroRo.Nop.Plugins.ZonableShipping.Searvices.Interfaces.IMeasureService measureService;

        /// <summary>
        /// Platform services are injected directly. The settings service, the factory and the id
        /// converter are passed to the base controller.
        /// </summary>
        public ZonableShippingController(
              ISettingService settingService,
              IZonableShippingServiceFactory serviceFactory,
              IIdentityConvertor<int> identityConvertor,
              ILanguageService nopLanguageService,
              IPermissionService permissionService,
              ICurrencyService currencyService,
              CurrencySettings currencySettings,
              INotificationService notificationService)
            : base(settingService, serviceFactory, identityConvertor)
        {
            languageService = nopLanguageService;
            this.permissionService = permissionService;
            this.currencyService = currencyService;
            this.currencySettings = currencySettings;
            this.notificationService = notificationService;
            // Plugin services come from the factory rather than from constructor injection. The
            // two lookups below use the base class's ServiceFactory property instead of the
            // parameter.
            zonableShippingService = serviceFactory.GetService<IZonableShippingService>();
            measureService = serviceFactory.GetService<QuaroRo.Nop.Plugins.ZonableShipping.Searvices.Interfaces.IMeasureService>();
            localizationService = ServiceFactory.GetService<QuaroRo.Plugins.Core.Interfaces.Platform.ILocalizationService>();
            localizationItemService = ServiceFactory.GetService<ILocalizationItemService>();
        }

        public IActionResult Index()
        {
            // Runs before the view model is built so string resources are in place when the page
            // renders.
            LoadStringRessourceInDebug();

            ConfiguratorViewModel viewModel = new ConfiguratorViewModel();
            // The page receives only the address of its data endpoint and fetches links and labels
            // from there afterwards.
            viewModel.UiValuesUrl = Url.Action("", "", new { area = "", provider = "" });
            return View(viewModel);
        }

        protected override string GetProductUrl()
        {
            return "https://plugins.example";
        }

        [HttpGet]
        public IActionResult GetUiValues()
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                string message = localizationService.GetResource(CoreStringResources.ExceptionNotSufficientPermissions);
                // A failed check still answers with JSON in the grid error shape rather than a
                // redirect or status page, because the caller is a script expecting data, not a
                // page.
                return ErrorForKendoGridJson(this, message);
            }

            UIValuesConfiguration viewModel = new UIValuesConfiguration();
            viewModel.ReadProvidersUrl = Url.Action("", "", new { area = "" });
            viewModel.CreateProviderUrl = Url.Action("", "", new { area = "" });
            viewModel.DeliveryDatesUrl = Url.Action("", "", new { area = "", deliveryDates = "" });
            viewModel.UpdateProviderUrl = Url.Action("", "", new { area = "" });
            viewModel.DeleteProviderUrl = Url.Action("", "", new { area = "" });
            viewModel.ReadMeasuresUrl = Url.Action("", "", new { area = "" });
            viewModel.EditProviderUrl = Url.Action("", "", new { area = "", zonableShippingProviderId = "" });
            viewModel.EditProviderZonesUrl = Url.Action("", "", new { area = "", zonableShippingProviderId = "" });

            // Shared labels are added after the action links so the returned object carries both
            // links and translated labels in one response.
            AddCommonLabels(viewModel);
            return Json(viewModel);
        }

        public IActionResult GetUiValuesShippingProvider(int zonableShippingProviderId)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                string message = localizationService.GetResource(CoreStringResources.ExceptionNotSufficientPermissions);
                return ErrorForKendoGridJson(this, message);
            }

            // The symbol is looked up once and reused by the three rate labels below, so they
            // always show the same currency.
            string primaryCurrencySymbol = GetPrimaryCurrencySymbol();

            UIValuesShippingProvider viewModel = new UIValuesShippingProvider();
            // Actions tied to one provider carry its id as a route value, so each generated link
            // stays bound to the provider being edited.
            viewModel.GetProviderUrl = Url.Action("", "", new { area = "", zonableShippingProviderId });
            viewModel.UpdateProviderUrl = Url.Action("", "", new { area = "", zonableShippingProviderId });
            // Here the route value is an empty placeholder, and the client fills in the actual
            // zone.
            viewModel.EditZoneUrl = Url.Action("", "", new { area = "", zone = "" });
            viewModel.ListZonesUrl = Url.Action("", "", new { area = "" });
            // Each rate label is a translated text combined with the primary currency symbol
            // through a format string.
            viewModel.WeightRateLabel = string.Format("", localizationService.GetResource(""), primaryCurrencySymbol);
            viewModel.PriceRateLabel = string.Format("", localizationService.GetResource(""), primaryCurrencySymbol);
            viewModel.FixedRateLabel = string.Format("", localizationService.GetResource(""), primaryCurrencySymbol);
            viewModel.ZoneLabel = localizationService.GetResource("");
            viewModel.CountryLabel = localizationService.GetResource("");
            viewModel.StateProvinceLabel = localizationService.GetResource("");
            viewModel.ZipCodeLabel = localizationService.GetResource("");
            viewModel.ReadRatesUrl = Url.Action("", "", new { area = "", zonableShippingProviderId });
            viewModel.SaveRatesUrl = Url.Action("", "", new { area = "", zonableShippingProviderId });
            viewModel.EditRateUrl = Url.Action("", "", new { area = "", zone = "" });
            viewModel.ListDeliveryDatesUrl = Url.Action("", "", new { area = "" });
            viewModel.DeliveryDateLabel = localizationService.GetResource("");
            viewModel.CarrierLabel = localizationService.GetResource("");
            viewModel.ReadZonesUrl = Url.Action("", "", new { area = "", zonableShippingProviderId });
            viewModel.SaveZonesUrl = Url.Action("", "", new { area = "", zonableShippingProviderId });

            AddCommonLabels(viewModel);
            return Json(viewModel);
        }
    }
}
