// Stand-in for the host program: the controllers of the small admin (plugins, access denied, working language, shipping estimate).
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Data;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Orders;
using Nop.Services.Directory;
using Nop.Services.Localization;
using Nop.Services.Messages;
using Nop.Services.Plugins;
using Nop.Services.Shipping;
using Nop.Web.Areas.Admin.Models;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Web.Areas.Admin.Controllers
{
    /// <summary>
    /// The plugin list with install and uninstall
    /// </summary>
    [Area(AreaNames.Admin)]
    [AuthorizeAdmin]
    public class PluginController : BaseController
    {
        private readonly IPluginService _pluginService;
        private readonly PluginsInfo _pluginsInfo;
        private readonly ILocalizationService _localizationService;
        private readonly INotificationService _notificationService;

        public PluginController(IPluginService pluginService, PluginsInfo pluginsInfo, ILocalizationService localizationService, INotificationService notificationService)
        {
            _pluginService = pluginService;
            _pluginsInfo = pluginsInfo;
            _localizationService = localizationService;
            _notificationService = notificationService;
        }

        public IActionResult List()
        {
            var model = _pluginsInfo.PluginDescriptors.Select(descriptor =>
            {
                var plugin = new PluginModel
                {
                    FriendlyName = descriptor.FriendlyName,
                    SystemName = descriptor.SystemName,
                    Group = descriptor.Group,
                    Version = descriptor.Version,
                    Author = descriptor.Author,
                    Installed = descriptor.Installed,
                    Error = descriptor.Error
                };

                if (descriptor.PluginType != null)
                {
                    try
                    {
                        var instance = _pluginService.GetPluginInstance<IPlugin>(descriptor);
                        if (descriptor.Installed)
                            plugin.ConfigurationUrl = instance.GetConfigurationPageUrl();
                    }
                    catch (Exception exception)
                    {
                        plugin.Error = (string.IsNullOrEmpty(plugin.Error) ? string.Empty : plugin.Error + Environment.NewLine)
                            + PluginLoader.FormatError(exception);
                    }
                }

                return plugin;
            }).ToList();

            return View(model);
        }

        [HttpPost, AdminAntiForgery]
        public IActionResult Install(string systemName)
        {
            try
            {
                _pluginService.InstallPlugin(systemName);
                _notificationService.SuccessNotification(_localizationService.GetResource("Admin.Configuration.Plugins.Installed"));
            }
            catch (Exception exception)
            {
                _notificationService.ErrorNotification($"{systemName}: {PluginLoader.FormatError(exception)}");
            }

            return RedirectToAction(nameof(List));
        }

        [HttpPost, AdminAntiForgery]
        public IActionResult Uninstall(string systemName)
        {
            try
            {
                _pluginService.UninstallPlugin(systemName);
                _notificationService.SuccessNotification(_localizationService.GetResource("Admin.Configuration.Plugins.Uninstalled"));
            }
            catch (Exception exception)
            {
                _notificationService.ErrorNotification($"{systemName}: {PluginLoader.FormatError(exception)}");
            }

            return RedirectToAction(nameof(List));
        }
    }

    /// <summary>
    /// The access denied page
    /// </summary>
    [Area(AreaNames.Admin)]
    public class SecurityController : BaseController
    {
        /// <summary>
        /// This stub only hands the page address to the view as its model, whereas nopCommerce's
        /// own action also logs the denied request together with the current customer.
        /// </summary>
        public IActionResult AccessDenied(string pageUrl)
        {
            return View((object)pageUrl);
        }
    }

    /// <summary>
    /// The working language switch
    /// </summary>
    [Area(AreaNames.Admin)]
    [AuthorizeAdmin]
    public class CommonController : BaseController
    {
        private readonly ILanguageService _languageService;
        private readonly IWorkContext _workContext;

        public CommonController(ILanguageService languageService, IWorkContext workContext)
        {
            _languageService = languageService;
            _workContext = workContext;
        }

        [HttpPost, AdminAntiForgery]
        public IActionResult SetLanguage(int languageId, string returnUrl)
        {
            var language = _languageService.GetLanguageById(languageId);
            if (language != null && language.Published)
                _workContext.WorkingLanguage = language;

            return Url.IsLocalUrl(returnUrl) ? Redirect(returnUrl) : RedirectToAction("List", "Plugin");
        }
    }

    /// <summary>
    /// The shipping estimate: asks every installed shipping rate computation method for its options
    /// </summary>
    [Area(AreaNames.Admin)]
    [AuthorizeAdmin]
    public class ShippingController : BaseController
    {
        private readonly IRepository<Product> _productRepository;
        private readonly ICountryService _countryService;
        private readonly IStateProvinceService _stateProvinceService;
        private readonly IPluginService _pluginService;
        private readonly IWorkContext _workContext;
        private readonly IStoreContext _storeContext;

        public ShippingController(IRepository<Product> productRepository, ICountryService countryService, IStateProvinceService stateProvinceService,
            IPluginService pluginService, IWorkContext workContext, IStoreContext storeContext)
        {
            _productRepository = productRepository;
            _countryService = countryService;
            _stateProvinceService = stateProvinceService;
            _pluginService = pluginService;
            _workContext = workContext;
            _storeContext = storeContext;
        }

        private ShippingEstimateModel PrepareModel(ShippingEstimateModel model)
        {
            var quantities = model.Items.ToDictionary(item => item.ProductId, item => item.Quantity);
            model.Items = _productRepository.Table.Where(product => product.Published && !product.Deleted).OrderBy(product => product.Id).ToList()
                .Select(product => new ShippingEstimateItemModel
                {
                    ProductId = product.Id,
                    Name = product.Name,
                    Price = product.Price,
                    Weight = product.Weight,
                    Quantity = quantities.TryGetValue(product.Id, out var quantity) ? quantity : quantities.Count == 0 ? 1 : 0
                }).ToList();

            var countries = _countryService.GetAllCountries();
            model.AvailableCountries = countries.Select(country => new SelectListItem(country.Name, country.Id.ToString(), country.Id == model.CountryId)).ToList();
            var states = _stateProvinceService.GetStateProvinces();
            model.AvailableStates = countries.SelectMany(country => states.Where(state => state.CountryId == country.Id)
                .Select(state => new SelectListItem($"{country.Name}: {state.Name}", state.Id.ToString(), state.Id == model.StateProvinceId))).ToList();

            return model;
        }

        public IActionResult Estimate()
        {
            return View(PrepareModel(new ShippingEstimateModel()));
        }

        [HttpPost, AdminAntiForgery]
        public IActionResult Estimate(ShippingEstimateModel model)
        {
            PrepareModel(model);

            var customer = _workContext.CurrentCustomer;
            var storeId = _storeContext.CurrentStore.Id;
            var request = new GetShippingOptionRequest
            {
                Customer = customer,
                StoreId = storeId,
                ShippingAddress = new Address { CountryId = model.CountryId, StateProvinceId = model.StateProvinceId, City = model.City, ZipPostalCode = model.ZipPostalCode }
            };
            foreach (var item in model.Items.Where(item => item.Quantity > 0))
            {
                request.Items.Add(new GetShippingOptionRequest.PackageItem(new ShoppingCartItem
                {
                    StoreId = storeId,
                    Customer = customer,
                    CustomerId = customer.Id,
                    Product = _productRepository.GetById(item.ProductId),
                    ProductId = item.ProductId,
                    Quantity = item.Quantity
                }));
            }

            foreach (var descriptor in _pluginService.GetPluginDescriptors<IShippingRateComputationMethod>())
            {
                var result = new ShippingEstimateResultModel { FriendlyName = descriptor.FriendlyName };
                try
                {
                    var response = _pluginService.GetPluginInstance<IShippingRateComputationMethod>(descriptor).GetShippingOptions(request);
                    result.Options = response.ShippingOptions;
                    result.Errors = response.Errors;
                }
                catch (Exception exception)
                {
                    result.Errors.Add(PluginLoader.FormatError(exception));
                }

                model.Results.Add(result);
            }

            return View(model);
        }
    }
}
