/*
 * Serves the admin pages of a translator for entity property values: an index page with its
 * dropdowns, a JSON endpoint with UI labels, a JSON search over resources paired in two languages,
 * a CSV download and an editor for one property. GetResources turns the grid's paging, sorting and
 * filter request into a PropertySearchQuery and stores it in the static cache under a per-customer
 * key before it searches. GetAsCsv and the GET Editor read that stored query back, so they depend
 * on a search having run for the current customer within the cache time. Every action first checks
 * the plugin's access permission. Label text comes from localization resources, and some labels
 * are built by token replacement in Locale.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Caching;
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
using QuaroRo.Plugins.PropertyTranslator.Installation;
using QuaroRo.Plugins.PropertyTranslator.Interfaces;
using QuaroRo.Plugins.PropertyTranslator.Models;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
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
    /// On top of the admin area and admin authorization, each action also checks the plugin's own
    /// access permission before doing anything else.
    /// </summary>
    [Area(AreaNames.Admin)]
    [AuthorizeAdmin]
    public class PropertyTranslatorController : BaseQuaroRoController
    {
        readonly ICustomerService _customerService;
        readonly ISettingService _settingService;
        readonly ILocalizationService _localizationService;
        readonly ILanguageService _languageService;
        /// <summary>
        /// Created by the factory rather than injected. It runs the grid searches as well as the
        /// reads and updates for a single property.
        /// </summary>
        readonly IPropertyTranslatorService<StringPropertyResource> _propertyTranslatorService;
        readonly IWorkContext _workContext;
        /// <summary>
        /// The global:: prefix pins nopCommerce's permission service among the many imported
        /// namespaces. Authorize on it gates every action.
        /// </summary>
        readonly global::Nop.Services.Security.IPermissionService _permissionService;
        readonly IStaticCacheManager _cacheService;
        readonly INotificationService _notificationService;

        /// <summary>
        /// The language, localization and translator services come from serviceFactory. The setting
        /// service is passed to the base controller and also kept here, so the editor can load
        /// plugin settings.
        /// </summary>
        public PropertyTranslatorController(ISettingService settingService, ICustomerService customerService,
            IWorkContext workContext, global::Nop.Services.Security.IPermissionService permissionService,
            IPropertyTranslatorServiceFactory serviceFactory, IStaticCacheManager cacheService,
            INotificationService notificationService,
            IIdentityConvertor<int> identityConvertor)
            : base(settingService, serviceFactory, identityConvertor)
        {
            this._languageService = serviceFactory.CreateLanguageService();
            this._localizationService = serviceFactory.CreateLocalizationService();
            this._settingService = settingService;
            this._customerService = customerService;
            this._propertyTranslatorService = serviceFactory.CreatePropertyTranslatorService();
            this._workContext = workContext;
            _permissionService = permissionService;
            _cacheService = cacheService;
            _notificationService = notificationService;
        }

        /// <summary>
        /// One cache entry per customer. The CSV export and the editor read the query that the
        /// current customer's GetResources stored last.
        /// </summary>
        string SearchQueryCacheKey => $"property-translator-search-query.{_workContext.CurrentCustomer.Id}";

        /// <summary>
        /// Minutes the last search query stays cached.
        /// </summary>
        const int CacheTime = 30;

        /// <summary>
        /// Builds only the page model. Resource rows come from GetResources, which is a separate
        /// request.
        /// </summary>
        public ActionResult Index()
        {
            if (!_permissionService.Authorize(PropertyTranslatorPluginPermissions
                .AccessTranslationPlugin))
                return AccessDeniedView();

            // Fills the dropdowns the index view shows: the primary filter, the CSV delimiter and
            // the two language pickers. Each option value is the enum's integer value as text.
            var model = new TranslatorSettingsViewModel();
            model.ProductsMenuLabel = _localizationService.GetResource(PropertyTranslatorStringResources.CommonProducts);
            model.PrimaryFilterLabel = _localizationService.GetResource(CoreStringResources.CommonPrimaryFilter);
            model.FilterQueryLabel = Locale(PropertyTranslatorStringResources.CommonFilterQuery, CoreStringResources.CommonField, new
                {
                    FIELDNAME = PropertyTranslatorStringResources.CommonFieldName
                });
            // All and CurrentCulture are the initial choices. The All list item is also marked
            // Selected below to match.
            model.DefaultMatchOperation = ShowMatchCondition.All;
            model.DefaultDelimiter = Delimiters.CurrentCulture;
            var primaryFilters= model.PrimaryFilters;
            var filterOptions = new List<SelectListItem>();
            var allOption = new SelectListItem();
            allOption.Value = ((int)ShowMatchCondition.All).ToString();
            allOption.Text = _localizationService.GetResource(PluginStringResources.ShowSettingsAllResources);
            allOption.Selected = true;
            filterOptions.Add(allOption);
            var notTranslatedOption = new SelectListItem();
            notTranslatedOption.Value = ((int)ShowMatchCondition.SecondResourceNotTranslated).ToString();
            notTranslatedOption.Text = _localizationService.GetResource(PluginStringResources.ShowSettingsSecondResourceNotTranslated);
            filterOptions.Add(notTranslatedOption);
            var sameOption = new SelectListItem();
            sameOption.Value = ((int)ShowMatchCondition.Same).ToString();
            sameOption.Text = _localizationService.GetResource(PluginStringResources.ShowSettingsSameResources);
            filterOptions.Add(sameOption);
            primaryFilters.AddRange(filterOptions);

            var delimiters = model.DelimiterOptions;
            var delimitersOptions = new List<SelectListItem>();
            var currentCulture = new SelectListItem();
            currentCulture.Value = ((int)Delimiters.CurrentCulture).ToString();
            currentCulture.Text = _localizationService.GetResource(PluginStringResources.LabelDelimiterOptionDefault);
            delimitersOptions.Add(currentCulture);
            var comma = new SelectListItem();
            comma.Value = ((int)Delimiters.Comma).ToString();
            comma.Text = _localizationService.GetResource(PluginStringResources.LabelDelimiterComma);
            delimitersOptions.Add(comma);
            var semicolon = new SelectListItem();
            semicolon.Value = ((int)Delimiters.Semicolon).ToString();
            semicolon.Text = _localizationService.GetResource(PluginStringResources.LabelDelimiterSemicolon);
            delimitersOptions.Add(semicolon);
            delimiters.AddRange(delimitersOptions);

            var languages = _languageService.GetAllLanguages();
            var mainLanguage = this._workContext.WorkingLanguage;
            // The working language id is converted to the plugin's identity type before it is
            // compared with the Ids from GetAllLanguages.
            var currentIdentity = IdentityConvertor.ToIdentity(mainLanguage.Id);
            // The working language becomes the main one. anyDefaultLanguage is the first other
            // language in GetAllLanguages order. With a single language installed it is null, so
            // the second picker falls back to the main id, and GetResources then rejects the pair
            // because both ids are equal.
            var defaultLanguage = languages.FirstOrDefault(x => x.Id == currentIdentity);
            var anyDefaultLanguage = languages.FirstOrDefault(x => x.Id != defaultLanguage.Id);
            model.LanguageOptions = languages.Select(language =>
                new SelectListItem
                {
                    Text = language.Name,
                    Value = language.Id.ToString()
                }).ToList();
            model.MainLanguageId = defaultLanguage.Id.ToString();
            model.AnyDefaultLanguageId = anyDefaultLanguage != null ? anyDefaultLanguage.Id.ToString() : defaultLanguage.Id.ToString();
            // The current-page-only CSV option starts checked, which matches the onlyCurrentPage
            // default of true in GetAsCsv.
            model.OnlyCurrentPage = true;

            return View(model);
        }

        [HttpGet]
        public IActionResult GetUiValues()
        {
            // Unlike the other actions, a failed check here returns HTTP 401 with the localized
            // message as its body, not the access-denied view.
            if (!_permissionService.Authorize(PropertyTranslatorPluginPermissions
                .AccessTranslationPlugin))
            {
                var msg = _localizationService.GetResource(CoreStringResources.ExceptionNotSufficientPermissions);
                return new UnauthorizedObjectResult(msg);
            }
            
            // Resolved from the engine container on each call. Its default page size and list of
            // page sizes are copied into the JSON as configured.
            var adminAreaSettings = EngineContext.Current.Resolve<AdminAreaSettings>();

            var values = new UIValues();

            values.ProductsMenuLabel = _localizationService.GetResource(
                PropertyTranslatorStringResources.CommonProducts);

            // The field labels differ only in resource name and tokens. Later labels also need
            // LOCALE, VALUE and DEFAULT replaced, so their resource text must contain those
            // placeholders for them to be filled.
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
            values.GridPageSize = adminAreaSettings.GridPageSizes;

            values.LoadingTranslatedValuesLabel = _localizationService.GetResource(
                PropertyTranslatorStringResources.LoadingTranslatedValuesLabel);
            values.SearchPlaceholder = _localizationService.GetResource(
                PropertyTranslatorStringResources.SearchByPlaceholderLabel);
            values.ExportAsCsvText = _localizationService.GetResource(
                PluginStringResources.ButtonDownload);
            values.OnlyCurrentPageLabel = _localizationService.GetResource(
                PluginStringResources.LabelCurrentPageOnly);
            values.OperationFailedTryAgainText = _localizationService.GetResource(
                PropertyTranslatorStringResources.CommonSearchOperationFailedTryAgain);
            values.ResultsNotFoundText = _localizationService.GetResource(
                PropertyTranslatorStringResources.CommonSearchResultsNotFound);
            values.UnclassifiedLabel = _localizationService.GetResource(
                PropertyTranslatorStringResources.GridUnclassifiedLabel);
            values.GoBackText = _localizationService.GetResource(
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
          
            // When both pickers name the same language, no pairing is possible. The response then
            // carries only the localized retry message, with no resources or total, and nothing is
            // cached.
            if (search.DefaultLanguageId == search.AnyLanguageId)
            {
                values.Message = _localizationService.GetResource(PropertyTranslatorStringResources.CommonSearchOperationFailedTryAgain);
                return Json(values);
            }

            // Skip and Take become StartAt and Count directly. A grid request with Skip 40 and
            // Take 20 therefore asks for 20 results starting at offset 40.
            var searchQuery = new PropertySearchQuery();
            searchQuery.PrimaryFilter =
                PrimaryFilterConvertor(search.DefaultMatch);
            searchQuery.SourceLanguage =
                new Language { Id = IdentityConvertor.ToIdentity(search.DefaultLanguageId) };
            searchQuery.DestinationLanguage =
                new Language { Id = IdentityConvertor.ToIdentity(search.AnyLanguageId) };
            searchQuery.StartAt = search.Skip;
            searchQuery.Count = search.Take;
            // This call binds to the overload that takes a ResultOrder, which leaves the query's
            // ordering untouched when no sort is sent.
            ApplyOrder(searchQuery.ResultOrder, search.Sorts);
            ApplyFilters(searchQuery, search.Filter);

            // The query is cached before the search runs. Even a search that then fails becomes
            // the query that GetAsCsv and Editor read for this customer, and each call starts the
            // cache time again.
            _cacheService.Set(SearchQueryCacheKey, searchQuery, CacheTime);

            var response = _propertyTranslatorService
                .SearchResources(searchQuery);

            // On failure the service's own error text is returned in Message, with no resources.
            if (!response.IsSuccessful)
            {
                values.Message = response.ErrorMessage;
                return Json(values);
            }

            // Service identities are converted back for the client. The request's two language ids
            // are copied unchanged onto every row, Group becomes ResourceName and PropertyName
            // becomes FieldName.
            values.Resources = response.Content.Resources.Select(x => new LocaleStringTranslatedResource()
            {
                Id = IdentityConvertor.FromIdentity(x.Id),
                ResourceId = IdentityConvertor.FromIdentity(x.EntityId),
                AnyLanguageId = search.AnyLanguageId,
                DefaultLanguageId = search.DefaultLanguageId,
                ResourceName = x.Group,
                DefaultValue = x.Value,
                FieldName = x.PropertyName,
                AnyValue = x.DestinationResourceValue
            }).ToList();

            // Total takes TotalCount from the service, which is separate from the number of rows
            // in Resources.
            values.Total = response.Content.TotalCount;
            return Json(values);
        }

        /// <summary>
        /// Called by GetResources. A null or empty sort list returns early and leaves whatever
        /// ordering the ResultOrder already has.
        /// </summary>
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
            // only "categoryname" sorts by entity and property name, and any other field sorts by
            // value.
            order.OrderBy =
                Equals(sort.Field, "categoryname")
                    ? OrderBy.Name
                    : OrderBy.Value;
            
            // The direction is also matched exactly: "asc" gives ascending, while "ASC", "desc",
            // null or anything else gives descending.
            order.OrderDirection = 
                Equals(sort.Dir, "asc") 
                    ? OrderDirection.Asc 
                    : OrderDirection.Desc;
        }
        
        /// <summary>
        /// With no sort, or a null first entry, results default to value ascending. Direction is
        /// set before the field, and the field falls back to value.
        /// </summary>
        private void ApplyOrder(PropertySearchQuery searchQuery, IEnumerable<Sort> sorts)
        {
            if (sorts == null || !sorts.Any())
            {
                searchQuery.ResultOrder.OrderBy = OrderBy.Value;
                searchQuery.ResultOrder.OrderDirection = OrderDirection.Asc;
                return;
            }
            
            var sort = sorts.FirstOrDefault();

            if (sort == null)
            {
                searchQuery.ResultOrder.OrderBy = OrderBy.Value;
                searchQuery.ResultOrder.OrderDirection = OrderDirection.Asc;
                return;
            }

            // For example, Field "categoryname" with Dir "desc" gives Name descending, and Field
            // "value" with Dir "asc" gives Value ascending.
            searchQuery.ResultOrder.OrderDirection = 
                Equals("asc", sort.Dir) 
                    ? OrderDirection.Asc 
                    : OrderDirection.Desc;
            
            var field = sort.Field;

            if (Equals(field, "categoryname"))
            {
                searchQuery.ResultOrder.OrderBy = OrderBy.Name;
                return;
            }

            searchQuery.ResultOrder.OrderBy = OrderBy.Value;
        }

        [HttpGet]
        public IActionResult GetAsCsv([FromQuery]int delimiter = (int)Delimiters.CurrentCulture,
            [FromQuery]bool onlyCurrentPage = true)
        {
            if (!_permissionService.Authorize(PropertyTranslatorPluginPermissions
                .AccessTranslationPlugin))
                return AccessDeniedView();

            // Reads the query that GetResources stored for this customer. If none is cached, the
            // factory supplies an empty PropertySearchQuery instead.
            var cachedQuery = _cacheService.Get(SearchQueryCacheKey,
                () => new PropertySearchQuery());

            if (cachedQuery == null)
            {
                Logger.Error("Unable to export");
                throw new Exception(_localizationService.GetResource(
                    PluginStringResources.ErrorInvalidQuery));
            }

            // Copies the cached fields into a new query, so resetting StartAt and Count below
            // changes only this copy and not cachedQuery. ResultOrder is copied through its two
            // values into the new query's own ResultOrder.
            var searchQuery = new PropertySearchQuery
            {
                Count = cachedQuery.Count,
                DestinationFilter = cachedQuery.DestinationFilter,
                DestinationLanguage = cachedQuery.DestinationLanguage,
                PrimaryFilter = cachedQuery.PrimaryFilter,
                SourceFilter = cachedQuery.SourceFilter,
                SourceLanguage = cachedQuery.SourceLanguage,
                StartAt = cachedQuery.StartAt
            };
            searchQuery.ResultOrder.OrderBy = cachedQuery.ResultOrder.OrderBy;
            searchQuery.ResultOrder.OrderDirection = cachedQuery.ResultOrder.OrderDirection;

            Language defaultLanguage = null;
            Language anyLanguage = null;

            // A failure while loading languages is only logged. Both locals then stay null, and
            // the source-language check below throws instead.
            try
            {
                var languages = _languageService.GetAllLanguages();
                // Languages are matched by the identities stored in the query. If no installed
                // language has that identity, the local stays null.
                defaultLanguage = languages
                    .FirstOrDefault(x => x.Id == searchQuery.SourceLanguage.Id);

                anyLanguage = languages
                    .FirstOrDefault(x => x.Id == searchQuery.DestinationLanguage.Id);
            }
            catch (Exception e)
            {
                Logger.Error(
                    "failed to retrieve languages for csv export", e);
            }

            if (defaultLanguage == null)
            {
                throw new Exception(_localizationService.GetResource(
                    PluginStringResources.ErrorSourceLanguageNotFound));
            }

            if (anyLanguage == null)
            {
                throw new Exception(_localizationService.GetResource(
                    PluginStringResources.ErrorDestinationLanguageNotFound));
            }

            // For the full export, StartAt and Count are both set to 0. How a Count of 0 is read
            // is up to SearchResources.
            if (!onlyCurrentPage)
            {
                searchQuery.StartAt = 0;
                searchQuery.Count = 0;
            }

            var searchResult = _propertyTranslatorService
                .SearchResources(searchQuery);

            // A failed search is logged and rethrown as an exception with the same message, so no
            // file is returned.
            if (!searchResult.IsSuccessful)
            {
                Logger.Error(searchResult.ErrorMessage);
               
                throw new Exception(searchResult.ErrorMessage);
            }

            // The name joins both language names and the UTC time to the second, such as
            // English_French_ followed by fourteen digits and .csv. EscapeDataString then
            // percent-encodes characters such as spaces, and the same escaped name goes to the CSV
            // settings and to File.
            var csvFileName = Uri.EscapeDataString(string.Concat(
                new[] {defaultLanguage.Name, "_", anyLanguage.Name, "_", DateTime.UtcNow.ToString("yyyyMMddHHmmss"), ".csv"}));

            var csvSettings = new CsvResourcesSettings();
            csvSettings.FirstLanguage = defaultLanguage;
            csvSettings.SecondLanguage = anyLanguage;
            csvSettings.Result = searchResult.Content;

            var fileSettings = new CsvSettings();
            // The numeric query value goes through DelimiterFrom, so any number other than Comma
            // or Semicolon yields the culture's list separator.
            fileSettings.Delimiter = DelimiterFrom(delimiter);
            fileSettings.FileName = csvFileName;

            // The result also gets the blob service and the logger. WriteFile produces the stream
            // handed to File, and any exception it throws is logged and rethrown unchanged.
            var csvResult = new CsvResourcesResult(_localizationService, ServiceFactory.CreateBlobService(),
                Logger, csvSettings, fileSettings);

            try
            {
                var stream = csvResult.WriteFile();
                return File(stream, "application/csv", csvFileName);
            }
            catch (Exception e)
            {
                Logger.Error(
                    "failed to export as csv", e);
                throw;
            }
        }

        [HttpGet]
        public IActionResult Editor([FromQuery]PropertyQueryViewModel propertyQuery)
        {
            if (!_permissionService.Authorize(PropertyTranslatorPluginPermissions
                .AccessTranslationPlugin))
                return AccessDeniedView();

            // This is the same per-customer cached query that GetAsCsv reads. Its two languages
            // decide which locales the editor shows.
            var searchQuery = _cacheService.Get(SearchQueryCacheKey,
                () => new PropertySearchQuery());

            // Without a source language the cached query cannot drive the editor, so the action
            // throws the invalid-query error. The log text is the same one GetAsCsv uses.
            if (searchQuery.SourceLanguage == null)
            {
                Logger.Error("Unable to export");
                throw new Exception(_localizationService.GetResource(
                    PluginStringResources.ErrorInvalidQuery));
            }

            // Reads the stored values of one property of one entity, named by the query-string
            // EntityId, ObjectName and PropertyName, and passes the cached source and destination
            // languages.
            var response = _propertyTranslatorService.GetProperties(new PropertyQuery
            {
                EntityId = IdentityConvertor.ToIdentity(propertyQuery.EntityId),
                PropertyName = propertyQuery.PropertyName,
                ObjectName = propertyQuery.ObjectName,
                DestinationLanguage = searchQuery.DestinationLanguage.Id,
                SourceLanguage = searchQuery.SourceLanguage.Id
            });

            var languages = _languageService.GetAllLanguages();

            // On failure the notification shows the service's error, and the view gets an empty
            // model with no Id or locales.
            if (!response.IsSuccessful)
            {
                _notificationService.ErrorNotification(response.ErrorMessage);

                return View(new TranslationViewModel());
            }

            var viewModel = new TranslationViewModel();
            viewModel.Id = propertyQuery.EntityId;
            viewModel.ResourceName = propertyQuery.ObjectName;
            viewModel.ResourceFieldName = propertyQuery.PropertyName;

            foreach (var language in languages)
            {
                // Editor rows are built only for the two languages of the last cached search.
                // Their order follows the order returned by GetAllLanguages, not default-first.
                if (language.Id == searchQuery.SourceLanguage.Id ||
                    language.Id == searchQuery.DestinationLanguage.Id)
                {
                    var localizedModel = new TranslationLocalizedViewModel();
                    localizedModel.Id = IdentityConvertor.FromIdentity(language.Id);
                    localizedModel.LanguageName = language.Name;

                    // A language that has no stored value still gets a row, with Value left unset.
                    var storedResource = response.Content.Resources
                        .FirstOrDefault(x => x.LanguageId == language.Id);

                    if (storedResource != null)
                    {
                        localizedModel.Value = storedResource.Value;
                    }

                    viewModel.Locales.Add(localizedModel);
                }
            }
            
            // Settings are loaded for the active store scope, and ShowSwitchButton and
            // IsRichTextRegex both come from them.
            var config = _settingService
                .LoadSetting<PropertyTranslatorSettings>(ServiceFactory.StoreContext.ActiveStoreScopeConfiguration);
            viewModel.ShowSwitchButton = config.ShowSwitchButton;

            // When the editor is switched, the caller chooses it: Plain gives plain text, and any
            // other value gives HTML.
            if (propertyQuery.SwitchEditor)
            {
                viewModel.PropertyEditor = propertyQuery.PropertyEditor == PropertyEditor.Plain
                    ? PropertyEditor.Plain
                    : PropertyEditor.RichText;
            }
            else
            {
                // If IsRichTextRegex is not a valid pattern, Regex.IsMatch throws. The exception
                // is caught and logged, and the editor choice stays as it was.
                try
                {
                    foreach (var locale in viewModel.Locales)
                    {
                        var value = locale.Value;

                        // Empty values are skipped, because IsMatch would throw on a null value.
                        if (string.IsNullOrEmpty(value))
                        {
                            continue;
                        }

                        // One value matching the configured rich-text pattern is enough to switch to
                        // the HTML editor. If no value matches it, PropertyEditor keeps the view
                        // model's default.
                        if (Regex.IsMatch(value, config.IsRichTextRegex))
                        {
                            viewModel.PropertyEditor = PropertyEditor.RichText;
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(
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

            // An invalid post shows the form again with the submitted values and sends nothing to
            // the service.
            if (!ModelState.IsValid)
            {
                return View(model);
            }

            // The property is identified by entity id, group (ResourceName) and property name, the
            // same three values the GET editor put into the view model.
            var updateLocales = new UpdateLocales();
            updateLocales.Locales = new List<LocaleResource>();
            updateLocales.EntityProperties = new EntityProperties();
            updateLocales.EntityProperties.EntityId = IdentityConvertor.ToIdentity(model.Id);
            updateLocales.EntityProperties.Group = model.ResourceName;
            updateLocales.EntityProperties.Name = model.ResourceFieldName;

            foreach (var locale in model.Locales)
            {
                var resource = new LocaleResource();
                // Every posted locale is sent, including empty values. What the service does with
                // an empty value is up to UpdateResource.
                resource.LanguageId = IdentityConvertor.ToIdentity(locale.Id);
                resource.Text = locale.Value;
                updateLocales.Locales.Add(resource);
            }

            // Success or failure only changes which localized notification is shown. The service's
            // own error text is not shown here.
            var either = this._propertyTranslatorService.UpdateResource(updateLocales);
            if (either.IsSuccessful)
            {
                _notificationService.SuccessNotification(
                    _localizationService.GetResource(CoreStringResources.CommonOperationSuccess));
            }
            else
            {
                _notificationService.ErrorNotification(
                    _localizationService.GetResource(CoreStringResources.ExceptionCommonOperationFailed)); 
            }

            // RefreshPage is set after either outcome, and the same posted model is shown again.
            ViewBag.RefreshPage = true;
            
            return View(model);
        }

        /// <summary>
        /// Maps the UI match choice one to one onto the search's PrimaryFilter. Any value outside
        /// the three cases, such as an integer with no enum member, throws with the localized retry
        /// message.
        /// </summary>
        PrimaryFilter PrimaryFilterConvertor(ShowMatchCondition showMatchCondition)
        {
            switch (showMatchCondition)
            {
                    case ShowMatchCondition.All:
                        return PrimaryFilter.All;
                    case ShowMatchCondition.SecondResourceNotTranslated:
                        return PrimaryFilter.SecondResourceNotTranslated;
                    case ShowMatchCondition.Same:
                        return PrimaryFilter.Same;
                    default:
                        throw new InvalidOperationException(
                            _localizationService.GetResource(
                                PropertyTranslatorStringResources.CommonSearchOperationFailedTryAgain));
            }
        }
        
        /// <summary>
        /// Only Comma and Semicolon map to fixed characters. Every other value, including
        /// CurrentCulture (the default 0), falls back to the current culture's list separator. That is "," under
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
        /// Only filters on DefaultText and AnyText are used; they set the source and destination
        /// filters, and other fields are ignored. When two entries name the same field the later
        /// one wins, so DefaultText "ab" followed by DefaultText "abc" leaves SourceFilter "abc".
        /// </summary>
        void ApplyFilters(PropertySearchQuery propertySearchQuery, Filter filter)
        {
            // A null filter or a null Filters list leaves both search filters unset.
            if ((filter?.Filters)==null)
            {
                return;
            }

            foreach (var flt in filter.Filters)
            {
                if (Equals(flt.Field, "DefaultText"))
                {
                    propertySearchQuery.SourceFilter = SearchFilter(flt);
                    continue;
                }
                
                if (Equals(flt.Field, "AnyText"))
                {
                    propertySearchQuery.DestinationFilter = SearchFilter(flt);
                    continue;
                }
            }
        }

        SearchFilter SearchFilter(Filter filter)
        {
            SearchFilter searchFilter = new SearchFilter();
            // Surrounding spaces are trimmed, so " shoe " is searched as "shoe".
            searchFilter.Value = filter.Value.Trim();
            // The StartWith operator maps to StartWith, and every other operator, including null,
            // maps to Contains.
            searchFilter.Operation = MatchOperation.StartWith.ToString()
                .Equals(filter.Operator)
                ? MatchOperation.StartWith
                : MatchOperation.Contains;
            return searchFilter;
        }
        
        /// <summary>
        /// Text of the resource, or of the fallback resource when the first has none; each
        /// {TOKEN} in it is replaced by the text of the resource the token's property names.
        /// </summary>
        string Locale(string resourceName, string fallbackResourceName, object tokens)
        {
            var text = _localizationService.GetResource(resourceName);
            if (string.IsNullOrEmpty(text))
            {
                text = _localizationService.GetResource(fallbackResourceName);
            }

            // Tokens are the public properties of the anonymous object. For new { FIELDNAME = X },
            // every "{FIELDNAME}" in the text becomes the text of resource X. Placeholders are
            // matched case-sensitively, and a placeholder with no matching property stays in the
            // text as it is.
            foreach (var token in tokens.GetType().GetProperties())
            {
                text = text.Replace("{" + token.Name + "}",
                    _localizationService.GetResource((string)token.GetValue(tokens)));
            }

            return text;
        }

        /// <summary>
        /// Returns the same fixed absolute address on every call, whatever the store or request.
        /// </summary>
        protected override string GetProductUrl()
        {
            return "https://www.plugins-vendor.example/products/property-translator-plugin-for-nopcommerce";
        }
      }
}
