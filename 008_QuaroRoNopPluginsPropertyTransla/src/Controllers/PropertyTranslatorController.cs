using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Tax;
using Nop.Core.Infrastructure;
using Nop.Services.Configuration;
using Nop.Services.Customers;
using Nop.Services.Messages;
using Nop.Services.Security;
using QuaroRo.Nop.Core.Controllers;
using QuaroRo.Nop.Core.Interfaces;
using QuaroRo.Nop.Plugins.PropertyTranslator.Infrastructure.Interfaces;
using QuaroRo.Nop.Plugins.PropertyTranslator.Installation;
using QuaroRo.Nop.Plugins.PropertyTranslator.ViewModels;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Base;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.PropertyTranslator;
using QuaroRo.Plugins.PropertyTranslator.Interfaces;
using QuaroRo.Plugins.PropertyTranslator.Models;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Services.Common;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Mvc.Filters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using QuaroRo.Nop.Core.Api.Models;
using QuaroRo.Nop.Core.Models;
using QuaroRo.Nop.Plugins.PropertyTranslator.Infrastructure;
using QuaroRo.Nop.Plugins.PropertyTranslator.Results;
using QuaroRo.Plugins.Core.Models;
using FormMethod = Microsoft.AspNetCore.Mvc.Rendering.FormMethod;
using ILanguageService = QuaroRo.Plugins.Core.Interfaces.Platform.ILanguageService;
using SelectListItem = Microsoft.AspNetCore.Mvc.Rendering.SelectListItem;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.Controllers
{
    /// <summary>
    /// Admin area and admin login are required for the whole controller. Each action also checks
    /// the plugin's own permission.
    /// </summary>
    [Area(AreaNames.Admin)]
    [AuthorizeAdmin]
    public class PropertyTranslatorController : BaseQuaroRoController
    {
        readonly ICustomerService _customerService;
        readonly ISettingService _settingService;
        readonly ILocalizationService _localizationService;
        readonly ILanguageService _languageService;
        readonly IPropertyTranslatorService<StringPropertyResource> _propertyTranslatorService;
        readonly IWorkContext _workContext;
        readonly IPermissionService _permissionService;
        readonly IStaticCacheManager _cacheService;
        readonly INotificationService _notificationService;

        public PropertyTranslatorController(ISettingService settingService, ICustomerService customerService,
            IWorkContext workContext, IPermissionService permissionService,
            IPropertyTranslatorServiceFactory serviceFactory, IStaticCacheManager cacheService,
            INotificationService notificationService,
            IIdentityConvertor<int> identityConvertor)
            : base(settingService, serviceFactory, identityConvertor)
        {
            this._languageService = serviceFactory.GetLanguageService();
            this._localizationService = serviceFactory.GetLocalizationService();
            this._settingService = settingService;
            this._customerService = customerService;
            this._propertyTranslatorService = serviceFactory.GetPropertyTranslatorService<StringPropertyResource>();
            this._workContext = workContext;
            _permissionService = permissionService;
            _cacheService = cacheService;
            _notificationService = notificationService;
        }

        /// <summary>
        /// One constant key, so every search overwrites the same cache entry. The CSV export and
        /// the editor read whatever query GetResources stored last, not a query tied to the current
        /// user.
        /// </summary>
        static readonly string SearchQueryCacheKey = $"property-translator-search-query";

        public ActionResult Index()
        {
            // The plugin permission is checked first, so users without it see the access-denied
            // view even though they are admins.
            if (!_permissionService.Authorize(PropertyTranslatorPluginPermissions
                .AccessTranslationPlugin))
                return AccessDeniedView();

            var model = new TranslatorSettingsViewModel();
            model.ProductsMenuLabel = _localizationService.GetResourceBy(PropertyTranslatorStringResources.CommonProducts);
            model.PrimaryFilterLabel = _localizationService.GetResourceBy(CoreStringResources.CommonPrimaryFilter);
            model.FilterQueryLabel = Locale(PropertyTranslatorStringResources.CommonFilterQuery, CoreStringResources.CommonField, new
                {
                    FIELDNAME = PropertyTranslatorStringResources.CommonFieldName
                });
            // StartsWith and CrLf are the initial choices. The StartsWith list item is also marked
            // Selected below to match.
            model.DefaultMatchOperation = ShowMatchCondition.StartsWith;
            model.DefaultDelimiter = Delimiters.CrLf;
            var primaryFilters= model.PrimaryFilters;
            var filterOptions = new List<SelectListItem>();
            var start = new SelectListItem();
            start.Value = ShowMatchCondition.StartsWith.ToString();
            start.Text = _localizationService.GetResourceBy(PropertyTranslatorStringResources.CommonStartsWith);
            start.Selected = true;
            filterOptions.Add(start);
            var end = new SelectListItem();
            end.Value = ShowMatchCondition.EndsWith.ToString();
            end.Text = _localizationService.GetResourceBy(PropertyTranslatorStringResources.CommonEndsWith);
            filterOptions.Add(end);
            var contains = new SelectListItem();
            contains.Value = ShowMatchCondition.Contains.ToString();
            contains.Text = _localizationService.GetResourceBy(PropertyTranslatorStringResources.CommonContains);
            filterOptions.Add(contains);
            primaryFilters.AddRange(filterOptions);

            var delimiters = model.DelimiterOptions;
            var delimitersOptions = new List<SelectListItem>();
            var cr = new SelectListItem();
            cr.Value = Delimiters.CrLf.ToString();
            cr.Text = _localizationService.GetResourceBy(PropertyTranslatorStringResources.DelimiterCrLf);
            delimitersOptions.Add(cr);
            var comma = new SelectListItem();
            comma.Value = Delimiters.Comma.ToString();
            comma.Text = _localizationService.GetResourceBy(PropertyTranslatorStringResources.DelimiterComma);
            delimitersOptions.Add(comma);
            var semicolon = new SelectListItem();
            semicolon.Value = Delimiters.Semicolon.ToString();
            semicolon.Text = _localizationService.GetResourceBy(PropertyTranslatorStringResources.DelimiterSemicolon);
            delimitersOptions.Add(semicolon);
            delimiters.AddRange(delimitersOptions);

            var languages = _languageService.GetAll();
            var mainLanguage = this._workContext.WorkingLanguage;
            // The working language id is converted to the plugin's identity type before it is
            // compared with the Ids from GetAll.
            var currentIdentity = _identityConvertor.ConvertTo(mainLanguage.Id);
            var defaultLanguage = languages.FirstOrDefault(x => x.Id == currentIdentity);
            // This picks the first language other than the working one as the second column. On a
            // single-language store it falls back to the same id, and GetResources then rejects
            // that pair.
            var anyDefaultLanguage = languages.FirstOrDefault(x => x.Id != defaultLanguage.Id);
            model.LanguageOptions = languages.Select(language =>
                new SelectListItem
                {
                    Text = language.Name,
                    Value = language.Id.ToString()
                }).ToList();
            // The working language becomes the default column, whatever language the store treats
            // as its default.
            model.MainLanguageId = defaultLanguage.Id.ToString();
            model.AnyDefaultLanguageId = anyDefaultLanguage != null ? anyDefaultLanguage.Id.ToString() : defaultLanguage.Id.ToString();
            model.OnlyCurrentPage = true;
            
            AddLocales(model, this.Locale);

            return View(model);
        }

        [HttpGet]
        public IActionResult GetUiValues()
        {
            if (!_permissionService.Authorize(PropertyTranslatorPluginPermissions
                .AccessTranslationPlugin))
            {
                var msg = _localizationService.GetResourceBy("");
                return new UnauthorizedObjectResult(msg);
            }
            
            // Grid paging settings are taken from the platform's admin settings, so the client
            // grid uses the store's configured page sizes.
            var adminAreaSettings = EngineContext.Current.Resolve<AdminAreaSettings>();

            var values = new UIValues();

            values.ProductsMenuLabel = _localizationService.GetResourceBy(
                PropertyTranslatorStringResources.CommonProducts);

            values.FieldValueLabel = Locale(
                PropertyTranslatorStringResources.FieldValueLabel, CoreStringResources.CommonField, new
                {
                    FIELDNAME = PropertyTranslatorStringResources.CommonFieldName
                });
            values.FieldLocalizedValueLabel = Locale(
                PropertyTranslatorStringResources.FieldLocalizedValueLabel, CoreStringResources.CommonField, new
                {
                    FIELDNAME = PropertyTranslatorStringResources.CommonFieldName,
                    LOCALE = PropertyTranslatorStringResources.CommonLanguage,
                    VALUE = PropertyTranslatorStringResources.CommonValue
                });
            values.FieldDefaultValueLabel = Locale(
                PropertyTranslatorStringResources.FieldDefaultValueLabel, CoreStringResources.CommonField, new
                {
                    FIELDNAME = PropertyTranslatorStringResources.CommonFieldName,
                    LOCALE = PropertyTranslatorStringResources.CommonLanguage,
                    VALUE = PropertyTranslatorStringResources.CommonValue,
                    DEFAULT = PropertyTranslatorStringResources.CommonDefault
                });
            values.FieldSearchValueLabel = Locale(
                PropertyTranslatorStringResources.FieldSearchValueLabel, CoreStringResources.CommonField,
                new {
                    FIELDNAME = PropertyTranslatorStringResources.CommonFieldName
                });

            values.DefaultGridPageSize = adminAreaSettings.DefaultGridPageSize;
            values.GridPageSizes = adminAreaSettings.GridPageSizes;

            values.LoadingTranslatedValuesLabel = _localizationService.GetResourceBy(
                PropertyTranslatorStringResources.LoadingTranslatedValuesLabel);
            values.SearchPlaceholder = _localizationService.GetResourceBy(
                PropertyTranslatorStringResources.SearchByPlaceholderLabel);
            values.ExportAsCsvText = _localizationService.GetResourceBy(
                PropertyTranslatorStringResources.PropertyExportAsCsv);
            values.OnlyCurrentPageLabel = _localizationService.GetResourceBy(
                PropertyTranslatorStringResources.CsvDownloadOnlyCurrentPage);
            values.OperationFailedTryAgainText = _localizationService.GetResourceBy(
                PropertyTranslatorStringResources.CommonSearchOperationFailedTryAgain);
            values.ResultsNotFoundText = _localizationService.GetResourceBy(
                PropertyTranslatorStringResources.CommonSearchResultsNotFound);
            values.UnclassifiedLabel = _localizationService.GetResourceBy(
                PropertyTranslatorStringResources.GridUnclassifiedLabel);
            values.GoBackText = _localizationService.GetResourceBy(
                PropertyTranslatorStringResources.CommonGoBackAction);

            return Json(values);
        }
        
        [HttpPost]
        public ActionResult GetResources([FromBody] SearchTranslatorFilter search)
        {
            if (!_permissionService.Authorize(PropertyTranslatorPluginPermissions
                .AccessTranslationPlugin))
                return AccessDeniedView();

            var values = new TranslatedResource();
          
            // Comparing a language with itself is refused here, before anything is cached. The
            // previously stored query stays in place.
            if (search.defaultLanguageId == search.AnyLanguageId)
            {
                values.Message = _localizationService.GetResourceBy(PropertyTranslatorStringResources.CommonSearchOperationFailedTryAgain);
                return Json(values);
            }

            var searchQuery = new PropertySearchQuery();
            searchQuery.DefaultMatch =
                PrimaryFilterConvertor(search.defaultMatch);
            searchQuery.DefaultLocalization =
                new Language { Id = _identityConvertor.ConvertTo(search.defaultLanguageId) };
            searchQuery.AnyLocalization =
                new Language { Id = _identityConvertor.ConvertTo(search.AnyLanguageId) };
            // Skip and take come from the client grid unchanged. A full CSV export later replaces
            // them.
            searchQuery.RecordsToSkip = search.skip;
            searchQuery.RecordsToTake = search.take;
            ApplyOrder(searchQuery.Order, search.sorts);

            // The query is cached before the search runs. It is kept even when the search then
            // fails, so a later export or edit uses these parameters.
            _cacheService.Set(SearchQueryCacheKey, searchQuery, CacheTime);

            var response = _propertyTranslatorService
                .Search(searchQuery);

            if (!response.IsSuccess)
            {
                values.Message = response.Message;
                return Json(values);
            }

            // Ids go back in their UI form. Both language ids are echoed from the request so each
            // row knows which pair it came from.
            values.Resources = response.Content.Results.Select(x => new LocaleStringTranslatedResource()
            {
                Id = _identityConvertor.ConvertFrom(x.Id),
                ResourceId = _identityConvertor.ConvertFrom(x.ResourceId),
                AnyLanguageId = search.AnyLanguageId,
                DefaultLanguageId = search.defaultLanguageId,
                ResourceName = x.ResourceName,
                DefaultValue = x.ResourceValue,
                FieldName = x.FieldName,
                AnyValue = x.AnyResourceValue
            }).ToList();

            // Total counts all matches, not just this page, so the grid can page through them.
            values.Total = response.Content.TotalResults;
            return Json(values);
        }

        private void ApplyOrder(ResultOrder order, IEnumerable<Sort> sorts)
        {
            if (sorts == null)
            {
                return;
            }

            var sort = sorts.FirstOrDefault();

            if (sort == null)
            {
                return;
            }

            // Only the first sort entry counts. The comparison is exact and case-sensitive, so
            // only "categoryname" sorts by category, and any other field sorts by item name.
            order.OrderBy =
                Equals(sort.field, "categoryname")
                    ? OrderBy.CategoryName
                    : OrderBy.ItemName;
            
            // Any direction other than exactly "asc", including null, sorts descending.
            order.OrderDirection = 
                Equals(sort.dir, "asc") 
                    ? OrderDirection.Asc 
                    : OrderDirection.Desc;
        }
        
        /// <summary>
        /// With no sort, or a null first entry, results default to item name ascending. Direction
        /// is set before the field, and the field falls back to item name.
        /// </summary>
        private void ApplyOrder(PropertySearchQuery searchQuery, IEnumerable<Sort> sorts)
        {
            if (sorts == null || !sorts.Any())
            {
                searchQuery.Order.OrderBy = OrderBy.ItemName;
                searchQuery.Order.OrderDirection = OrderDirection.Asc;
                return;
            }
            
            var sort = sorts.FirstOrDefault();

            if (sort == null)
            {
                searchQuery.Order.OrderBy = OrderBy.ItemName;
                searchQuery.Order.OrderDirection = OrderDirection.Asc;
                return;
            }

            // Any direction other than exactly "asc", including null, sorts descending.
            searchQuery.Order.OrderDirection = 
                Equals("asc", sort.dir) 
                    ? OrderDirection.Asc 
                    : OrderDirection.Desc;
            
            var field = sort.field;

            if (Equals(field, "categoryname"))
            {
                searchQuery.Order.OrderBy = OrderBy.CategoryName;
                return;
            }

            searchQuery.Order.OrderBy = OrderBy.ItemName;
        }

        [HttpGet]
        public IActionResult GetAsCsv([FromQuery]int delimiter = 0,
            [FromQuery]bool onlyCurrentPage = true)
        {
            if (!_permissionService.Authorize(PropertyTranslatorPluginPermissions
                .AccessTranslationPlugin))
                return AccessDeniedView();

            // When nothing is cached, the factory supplies an empty query instead. Such a query
            // has no language ids set, so the lookups below find no language.
            var cachedQuery = _cacheService.Get(SearchQueryCacheKey,
                () => new PropertySearchQuery());

            if (cachedQuery == null)
            {
                this.GetLoggingCrossPlatformService().InsertLog("Unable to export");
                throw new Exception(_localizationService.GetResourceBy(
                    PropertyTranslatorStringResources.CsvSearchQueryNotFound));
            }

            // This builds a fresh query from the cached values. Resetting the paging for a full
            // export then changes only this copy.
            var searchQuery = new PropertySearchQuery
            {
                RecordsToTake = cachedQuery.RecordsToTake,
                AnyFilter = cachedQuery.AnyFilter,
                AnyLocalization = cachedQuery.AnyLocalization,
                DefaultMatch = cachedQuery.DefaultMatch,
                DefaultFilter = cachedQuery.DefaultFilter,
                DefaultLocalization = cachedQuery.DefaultLocalization,
                RecordsToSkip = cachedQuery.RecordsToSkip
            };
            // Order is copied field by field. The new query keeps its own Order object and only
            // takes over the values.
            searchQuery.Order.OrderBy = cachedQuery.Order.OrderBy;
            searchQuery.Order.OrderDirection = cachedQuery.Order.OrderDirection;

            Language defaultLanguage = null;
            Language asLanguage = null;

            // A failure while loading languages is logged and not rethrown. It then surfaces as
            // one of the not-found exceptions below.
            try
            {
                var languages = _languageService.GetAll();
                defaultLanguage = languages
                    .FirstOrDefault(x => x.Id == searchQuery.DefaultLocalization.Id);

                asLanguage = languages
                    .FirstOrDefault(x => x.Id == searchQuery.AnyLocalization.Id);
            }
            catch (Exception e)
            {
                this.GetLoggingCrossPlatformService().InsertLog(
                    "failed to retrieve languages for csv export", e);
            }

            if (defaultLanguage == null)
            {
                throw new Exception(_localizationService.GetResourceBy(
                    PropertyTranslatorStringResources.CsvDefaultLanguageNotFound));
            }

            if (asLanguage == null)
            {
                throw new Exception(_localizationService.GetResourceBy(
                    PropertyTranslatorStringResources.CsvSelectedLanguageNotFound));
            }

            // A full export replaces the page the user last viewed by setting both skip and take
            // to zero.
            if (!onlyCurrentPage)
            {
                searchQuery.RecordsToSkip = 0;
                searchQuery.RecordsToTake = 0;
            }

            var searchResult = _propertyTranslatorService
                .Search(searchQuery);

            // A failed search is logged and rethrown with the service's message, so no partial
            // file is written.
            if (!searchResult.IsSuccess)
            {
                this.GetLoggingCrossPlatformService().InsertLog(searchResult.Message);
               
                throw new Exception(searchResult.Message);
            }

            // The name is built from both language names, an underscore between each part, and a
            // 14-digit UTC stamp in yyyyMMddHHmmss format. It is escaped, so a space in a language
            // name becomes %20.
            var csvFileName = Uri.EscapeDataString(string.Concat(
                new[] {defaultLanguage.Name, "_", asLanguage.Name, "_", DateTime.UtcNow.ToString("yyyyMMddHHmmss"), ".csv"}));

            var csvSettings = new CsvResourcesSettings();
            csvSettings.DefaultLanguage = defaultLanguage;
            csvSettings.AsLanguage = asLanguage;
            csvSettings.SearchResult = searchResult.Content;

            var s = new CsvSettings();
            // Only the numeric value of Delimiters is received here. See DelimiterFrom for how
            // each value becomes a character.
            s.Delimiter = DelimiterFrom(delimiter);
            s.FileName = csvFileName;

            var csvResult = new CsvResourcesResult(_localizationService, this.HttpContext.Response,
                this.GetLoggingCrossPlatformService(), csvSettings, s);

            try
            {
                var stream = csvResult.Generate();
                // The stream is handed to File, which writes it to the response.
                return File(stream, "application/csv", csvFileName);
            }
            catch (Exception e)
            {
                this.GetLoggingCrossPlatformService().InsertLog(
                    "failed to export as csv", e);
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }

        [HttpGet]
        public IActionResult Editor([FromQuery]PropertyQueryViewModel propertyQuery)
        {
            if (!_permissionService.Authorize(PropertyTranslatorPluginPermissions
                .AccessTranslationPlugin))
                return AccessDeniedView();

            var searchQuery = _cacheService.Get(SearchQueryCacheKey,
                () => new PropertySearchQuery());

            if (searchQuery == null)
            {
                this.GetLoggingCrossPlatformService().InsertLog("Unable to export");
                throw new Exception(_localizationService.GetResourceBy(
                    PropertyTranslatorStringResources.CsvSearchQueryNotFound));
            }

            // The property comes from the query string, but both languages come from the cached
            // search, so the editor always shows the pair searched last.
            var response = _propertyTranslatorService.GetTranslations(new PropertyQuery
            {
                ResourceId = _identityConvertor.ConvertTo(propertyQuery.ResourceId),
                FieldName = propertyQuery.FieldName,
                ResourceName = propertyQuery.ResourceName,
                AsLocalizations = searchQuery.AnyLocalization.Id,
                DefaultLocalization = searchQuery.DefaultLocalization.Id
            });

            // The full language list is loaded here and filtered to the cached pair in the loop
            // below.
            var languages = _languageService.GetAll();

            if (!response.IsSuccess)
            {
                _notificationService.ErrorNotification(response.Message);

                return View(new TranslationViewModel());
            }

            var viewModel = new TranslationViewModel();
            viewModel.Id = propertyQuery.ResourceId;
            viewModel.ResourceName = propertyQuery.ResourceName;
            viewModel.ResourceFieldName = propertyQuery.FieldName;

            foreach (var language in languages)
            {
                // Editor rows are built only for the two languages of the last cached search.
                // Their order follows the order returned by GetAll, not default-first.
                if (language.Id == searchQuery.DefaultLocalization.Id ||
                    language.Id == searchQuery.AnyLocalization.Id)
                {
                    var localizedModel = new TranslationLocalizedViewModel();
                    localizedModel.Id = _identityConvertor.ConvertFrom(language.Id);

                    // A language with no stored translation still gets a row, with a null value,
                    // so it can be filled in.
                    var anyResource = response.Content.Translations
                        .FirstOrDefault(x => x.LanguageId == language.Id);

                    if (anyResource != null)
                    {
                        localizedModel.Value = anyResource.ResourceValue;
                    }

                    viewModel.Locales.Add(localizedModel);
                }
            }
            
            var config = _settingService
                .LoadSetting<PropertyTranslatorSettings>(CurrentStoreId);

            // In read-only mode the caller chooses the editor: EditType 0 gives plain text, and
            // any other number gives HTML.
            if (propertyQuery.ReadOnly)
            {
                viewModel.PropertyEditor = propertyQuery.EditType == 0
                    ? PropertyEditor.TextPropertyEditor
                    : PropertyEditor.HtmlEditor;
            }
            else
            {
                try
                {
                    foreach (var locale in viewModel.Locales)
                    {
                        var value = locale.Value;

                        // Empty values are skipped, because Contains would throw on a null value.
                        if (string.IsNullOrEmpty(value))
                        {
                            continue;
                        }

                        // One value containing the configured tag delimiter is enough to switch to
                        // the HTML editor. If no value contains it, PropertyEditor keeps the view
                        // model's default.
                        if (value.Contains(config.TagDelimiter))
                        {
                            viewModel.PropertyEditor = PropertyEditor.HtmlEditor;
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    this.GetLoggingCrossPlatformService().InsertLog(
                        "Unable to determine property editor", e);
                }
            }
           
            return View(viewModel);
        }

        [HttpPost]
        public IActionResult Editor(TranslationViewModel model)
        {
            if (!_permissionService.Authorize(PropertyTranslatorPluginPermissions
                .AccessTranslationPlugin))
                return AccessDeniedView();

            // An invalid post is shown again as submitted, and nothing is sent to the service.
            if (!ModelState.IsValid)
            {
                return View(model);
            }

            var updateLocales = new UpdateLocales();
            updateLocales.Locales = new List<LocaleResource>();
            var properties = updateLocales.EntityProperties;
            // Ids arrive in their UI form and are converted back to platform identities before the
            // update.
            properties.ResourceId = _identityConvertor.ConvertTo(model.Id);
            updateLocales.EntityProperties.ResourceName = model.ResourceName;
            updateLocales.EntityProperties.FieldName = model.ResourceFieldName;

            foreach (var locale in model.Locales)
            {
                var resources = updateLocales.Locales;
                var resource = new LocaleResource();
                // Every posted locale is sent, including empty values. What the service does with
                // an empty value is up to UpdateLocales.
                resource.LocaleId = _identityConvertor.ConvertTo(locale.Id);
                resource.LocaleValue = locale.Value;
                resources.Add(resource);
            }

            var either = this._propertyTranslatorService.UpdateLocales(updateLocales);
            if (either.IsSuccess)
            {
                _notificationService.SuccessNotification(
                    _localizationService.GetResourceBy(CoreStringResources.CommonOperationSuccess));
            }
            else
            {
                _notificationService.ErrorNotification(
                    _localizationService.GetResourceBy(CoreStringResources.ExceptionCommonOperationFailed)); 
            }

            // RefreshPage is set after both success and failure, so the view refreshes either way.
            ViewBag.RefreshPage = true;
            
            return View(model);
        }

        /// <summary>
        /// This maps the UI match condition to the service's PrimaryFilter. An unknown value ends
        /// the request with the generic "try again" message.
        /// </summary>
        PrimaryFilter PrimaryFilterConvertor(ShowMatchCondition showMatchCondition)
        {
            switch (showMatchCondition)
            {
                    case ShowMatchCondition.StartsWith:
                        return PrimaryFilter.Start;
                    case ShowMatchCondition.EndsWith:
                        return PrimaryFilter.End;
                    case ShowMatchCondition.Contains:
                        return PrimaryFilter.Contains;
                    default:
                        throw new InvalidOperationException(
                            _localizationService.GetResourceBy(
                                PropertyTranslatorStringResources.CommonSearchOperationFailedTryAgain));
            }
        }
        
        /// <summary>
        /// Only Comma and Semicolon map to fixed characters. Every other value, including CrLf and
        /// the default 0, falls back to the current culture's list separator. That is "," under
        /// en-US and ";" under many European cultures, so the same request can give different files
        /// on differently configured servers.
        /// </summary>
        static string DelimiterFrom(int delimiter)
        {
            if (delimiter == (int)Delimiters.Comma)
            {
                return ",";
            }

            if (delimiter == (int)Delimiters.Semicolon)
            {
                return ";";
            }

            return Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;
        }
        
        /// <summary>
        /// Only the fields "DefaultText" and "AnyText" are recognised, compared case-sensitively.
        /// If the same field appears twice, the later filter wins.
        /// </summary>
        void ApplyFilters(PropertySearchQuery propertySearchQuery, Filter filter)
        {
            if ((filter?.Filters)==null)
            {
                return;
            }

            foreach (var flt in filter.Filters)
            {
                if (Equals(flt.field, "DefaultText"))
                {
                    propertySearchQuery.DefaultFilter = SearchFilter(flt);
                    continue;
                }
                
                if (Equals(flt.field, "AnyText"))
                {
                    propertySearchQuery.AnyFilter = SearchFilter(flt);
                    continue;
                }
            }
        }

        SearchFilter SearchFilter(Filter filter)
        {
            SearchFilter searchFilter = new SearchFilter();
            // Surrounding spaces are trimmed, so " shoe " and "shoe" match the same records.
            searchFilter.Value = filter.value.Trim();
            // The StartsWith operator maps to Or, and every other operator, including null, maps
            // to And.
            searchFilter.MatchOperation = ShowMatchCondition.StartsWith.ToString()
                .Equals(filter.Operator)
                ? MatchOperation.Or
                : MatchOperation.And;
            return searchFilter;
        }
        
        protected override string GetProductUrl()
        {
            return "https://www.plugins-vendor.example/products/property-translator-plugin-for-nopcommerce";
        }
      }
}
