/*
 * Serves the admin configuration screens of a shipping plugin that prices delivery by zone. A page
 * action renders a view model holding one URL, and the client script calls that URL to get JSON
 * with further action URLs and translated labels for its grids of shipping providers, delivery
 * dates, zones, weights and prices. The JSON actions check a plugin permission first and, on
 * failure, return a JSON error with a localized message instead of the values. The constructor
 * builds the services it needs from a factory once per controller instance.
 */
using System;
using QuaroRo.Nop.Plugins.ZonableShipping.Services.Interfaces;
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
using QuaroRo.Plugins.ZonableShipping;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Services;
using Nop.Web.Framework;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Controllers
{
    [Area("Admin")]
    [AuthorizeAdmin]
    public partial class ZonableShippingController : BaseQuaroRoController
    {
        /// <summary>
        /// Created by the factory in the constructor rather than injected directly, like the
        /// measure, localization and localization item services.
        /// </summary>
        private readonly IZonableShippingService zonableShippingService;
        private readonly global::Nop.Services.Localization.ILanguageService languageService;
        private readonly IPermissionService permissionService;
        private readonly ICurrencyService currencyService;
        private readonly CurrencySettings currencySettings;
        private readonly INotificationService notificationService;
        private readonly QuaroRo.Plugins.Core.Interfaces.Platform.ILocalizationService localizationService;
        private readonly ILocalizationItemService localizationItemService;
        private readonly QuaroRo.Nop.Plugins.ZonableShipping.Services.Interfaces.IMeasureService measureService;

        /// <summary>
        /// The settings service, factory and identity convertor go to the base controller; the rest
        /// are kept in fields for the actions below.
        /// </summary>
        public ZonableShippingController(
              ISettingService settingService,
              IZonableShippingServiceFactory serviceFactory,
              IIdentityConvertor<int> identityConvertor,
              global::Nop.Services.Localization.ILanguageService nopLanguageService,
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
            zonableShippingService = serviceFactory.CreateZonableShippingService();
            measureService = serviceFactory.CreateMeasureService();
            // These two services come from the base class's ServiceFactory property, while the two
            // above use the constructor parameter.
            localizationService = ServiceFactory.CreateLocalizationService();
            localizationItemService = ServiceFactory.CreateLocalizationItemService();
        }

        /// <summary>
        /// The configuration page route of the plugin points here; it shows the Index page.
        /// </summary>
        public IActionResult Configure()
        {
            // Configure and Index show the same page, so changes to the page only need to be made
            // in Index.
            return RedirectToAction(nameof(Index));
        }

        public IActionResult Index()
        {
            ConfiguratorViewModel viewModel = new ConfiguratorViewModel();
            // The area value is needed so the generated URL points into the Admin area where this
            // controller lives; the view's script fetches its labels and grid URLs from this
            // address.
            viewModel.UiValuesUrl = Url.Action(nameof(GetUiValues), "ZonableShipping", new { area = AreaNames.Admin });
            return View(viewModel);
        }

        protected override string GetProductUrl()
        {
            return "https://plugins.example";
        }

        [HttpGet]
        public IActionResult GetUiValues()
        {
            // The permission check happens here, not in Index, so a denied user still gets the
            // page but the data request fails with a JSON error body the script can read.
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                string message = localizationService.GetResource(CoreStringResources.ExceptionNotSufficientPermissions);
                return ErrorForKendoGridJson(message);
            }

            UIValuesConfiguration viewModel = new UIValuesConfiguration();
            // Every URL is generated from the action name with the Admin area, so renaming an
            // action or moving the controller keeps these links in step.
            viewModel.GetUrlShippingProvider = Url.Action(nameof(GetShippingProviders), "ZonableShipping", new { area = AreaNames.Admin });
            viewModel.AddUrlShippingProvider = Url.Action(nameof(AddShippingProvider), "ZonableShipping", new { area = AreaNames.Admin });
            viewModel.GetUrlDeliveryDates = Url.Action(nameof(GetDeliveryDates), "ZonableShipping", new { area = AreaNames.Admin });
            viewModel.AddUrlDeliveryDates = Url.Action(nameof(AddDeliveryDates), "ZonableShipping", new { area = AreaNames.Admin });
            viewModel.EditUrlDeliveryDates = Url.Action(nameof(EditDeliveryDates), "ZonableShipping", new { area = AreaNames.Admin });
            viewModel.DeleteUrlDeliveryDates = Url.Action(nameof(DeleteDeliveryDates), "ZonableShipping", new { area = AreaNames.Admin });
            viewModel.EditUrlShippingProvider = Url.Action(nameof(EditShippingProvider), "ZonableShipping", new { area = AreaNames.Admin });
            viewModel.DeleteUrlShippingProvider = Url.Action(nameof(DeleteShippingProvider), "ZonableShipping", new { area = AreaNames.Admin });

            // Both UI-value actions end with this call, so labels shared by the provider list and
            // the provider detail screens are set in one place.
            AddCommonLabels(viewModel);
            return Json(viewModel);
        }

        /// <summary>
        /// The provider id is put into the URLs that read or add data for one provider. For
        /// example, with an id of 7, the zone, weight and price read URLs and the zone add and
        /// price edit URLs all carry shippingProviderId=7.
        /// </summary>
        public IActionResult GetUiValuesShippingProvider(int zonableShippingProviderId)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
            {
                string message = localizationService.GetResource(CoreStringResources.ExceptionNotSufficientPermissions);
                return ErrorForKendoGridJson(message);
            }

            // The symbol is read once and reused by all three amount labels below.
            string primaryCurrencySymbol = GetPrimaryCurrencySymbol();

            UIValuesShippingProvider viewModel = new UIValuesShippingProvider();
            viewModel.GetUrlProviderZones = Url.Action(nameof(GetProviderZones), "ZonableShipping", new { area = AreaNames.Admin, shippingProviderId = zonableShippingProviderId });
            viewModel.AddUrlProviderZone = Url.Action(nameof(AddProviderZone), "ZonableShipping", new { area = AreaNames.Admin, shippingProviderId = zonableShippingProviderId });
            // Here no zone is given, and the client adds the actual zone id.
            viewModel.EditUrlProviderZone = Url.Action(nameof(EditProviderZone), "ZonableShipping", new { area = AreaNames.Admin });
            // Like the edit URL above, delete carries no zone id, so the client must send it with
            // the request.
            viewModel.DeleteUrlProviderZone = Url.Action(nameof(DeleteProviderZone), "ZonableShipping", new { area = AreaNames.Admin });
            // Each amount label is a translated text combined with the primary currency symbol
            // through a format string.
            viewModel.LabelMinimalOrderAmount = string.Format("{0} ({1})", localizationService.GetResource(ZonableStringResources.LabelMinAmount), primaryCurrencySymbol);
            viewModel.LabelFreeDeliveryThreshold = string.Format("{0} ({1})", localizationService.GetResource(ZonableStringResources.LabelFreeDelivery), primaryCurrencySymbol);
            // For example, a translated text "Price" and a symbol "$" give "Price ($)".
            viewModel.LabelPrice = string.Format("{0} ({1})", localizationService.GetResource(ZonableStringResources.LabelPrice), primaryCurrencySymbol);
            // A percentage is not an amount, so this label gets no currency symbol.
            viewModel.LabelPercentOfItemsTotal = localizationService.GetResource(ZonableStringResources.LabelPercentageOfItemTotal);
            viewModel.LabelRegions = localizationService.GetResource(ZonableStringResources.LabelRegions);
            viewModel.LabelDeliveryDates = localizationService.GetResource(ZonableStringResources.TitleDeliveryDate);
            viewModel.LabelWeight = localizationService.GetResource(ZonableStringResources.TitleWeights);
            viewModel.LabelWeightUpTo = localizationService.GetResource(ZonableStringResources.LabelWeightUpTo);
            // Message text for the price grid when the provider has no zone or weight yet.
            viewModel.GridNoZoneOrWeightMessage = localizationService.GetResource(ZonableStringResources.TextAddZoneAndWeightFirstly);
            viewModel.GetUrlProviderWeights = Url.Action(nameof(GetProviderWeights), "ZonableShipping", new { area = AreaNames.Admin, shippingProviderId = zonableShippingProviderId });
            // Unlike the weight read URL, the add, edit and delete weight URLs carry no provider
            // id, so the client supplies the identifiers itself.
            viewModel.AddUrlProviderWeight = Url.Action(nameof(AddProviderWeight), "ZonableShipping", new { area = AreaNames.Admin });
            viewModel.EditUrlProviderWeight = Url.Action(nameof(EditProviderWeight), "ZonableShipping", new { area = AreaNames.Admin });
            viewModel.DeleteUrlProviderWeight = Url.Action(nameof(DeleteProviderWeight), "ZonableShipping", new { area = AreaNames.Admin });
            viewModel.GetUrlProviderPrices = Url.Action(nameof(GetProviderPrices), "ZonableShipping", new { area = AreaNames.Admin, shippingProviderId = zonableShippingProviderId });
            // Price editing is bound to the provider, just like the price read URL, through the
            // same shippingProviderId route value.
            viewModel.EditUrlProviderPrice = Url.Action(nameof(EditProviderPrices), "ZonableShipping", new { area = AreaNames.Admin, shippingProviderId = zonableShippingProviderId });

            AddCommonLabels(viewModel);
            return Json(viewModel);
        }
    }
}
