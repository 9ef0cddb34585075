/*
 * Serves the admin page of a resource translator that shows each string resource's values in two
 * languages side by side, lets an administrator edit them, and exports or imports them as CSV.
 * Index renders the page, and the page then calls GetUiValues for its texts, action URLs and grid
 * paging. GetResources turns the grid's JSON filter, sort and paging into a search query, runs it
 * and caches it per customer. GetAsCsv depends on that cached query, so a search must come before
 * an export. UpdateTranslateResource and ImportResources both write through UpdateStringResource,
 * saving the source value before the destination value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using CsvHelper;
using CsvHelper.Configuration;
using QuaroRo.Nop.Core.Controllers;
using QuaroRo.Nop.Core.Interfaces;
using QuaroRo.Nop.Core.Models;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Base;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ResourceTranslator;
using QuaroRo.Plugins.ResourceTranslator.Installation;
using QuaroRo.Plugins.ResourceTranslator.Interfaces;
using QuaroRo.Plugins.ResourceTranslator.Models;
using QuaroRo.Nop.Plugins.ResourceTranslator.Exceptions;
using QuaroRo.Nop.Plugins.ResourceTranslator.Infrastructure.Interfaces;
using QuaroRo.Nop.Plugins.ResourceTranslator.Installation;
using QuaroRo.Nop.Plugins.ResourceTranslator.Results;
using QuaroRo.Nop.Plugins.ResourceTranslator.ViewModels;
using Newtonsoft.Json;
using Nop.Services.Customers;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Common;
using Nop.Core.Infrastructure;
using Nop.Services.Configuration;


namespace QuaroRo.Nop.Plugins.ResourceTranslator.Controllers
{
	/// <summary>
	/// Admin-only controller; apart from Index, every action checks the AccessTranslationPlugin
	/// permission on its own and answers a denial in the form its caller expects: a view, an error
	/// JSON or a Kendo grid JSON.
	/// </summary>
	[AuthorizeAdmin]
    [Area(AreaNames.Admin)]
    public class ResourceTranslatorController : BaseQuaroRoController
    {
        #region Fields

        private readonly ICustomerService _customerService;
        private readonly ISettingService _settingService;
        private readonly ILocalizationService _localizationService;
        private readonly ILanguageService _languageService;
        private readonly IResourceTranslatorService _resourceTranslatorService;
        private readonly IWorkContext _workContext;
        private readonly global::Nop.Services.Security.IPermissionService _permissionService;
        /// <summary>
        /// Holds, per customer, the last search query that GetResources built, which GetAsCsv reads
        /// back.
        /// </summary>
        private readonly IStaticCacheManager _cacheService;

        #endregion


        #region 'Ctor'

        /// <summary>
        /// The settings service, service factory and identity convertor also go to the base class,
        /// which supplies the ServiceFactory, IdentityConvertor and Logger members used further
        /// down.
        /// </summary>
        public ResourceTranslatorController(ISettingService settingService, 
                                            ICustomerService customerService, 
                                            IWorkContext workContext,
                                            global::Nop.Services.Security.IPermissionService permissionService,
                                            IResourceTranslatorServiceFactory serviceFactory, 
                                            IStaticCacheManager cacheService,
                                            IIdentityConvertor<int> identityConvertor)
            : base(settingService, serviceFactory, identityConvertor)
        {
            // The language, localization and translator services come from the factory rather than
            // from injection.
            _languageService = serviceFactory.CreateLanguageService();
            _localizationService = serviceFactory.CreateLocalizationService();
            _settingService = settingService;
            _customerService = customerService;
            _resourceTranslatorService = serviceFactory.CreateResourceTranslatorService();
            _workContext = workContext;
            _permissionService = permissionService;
            _cacheService = cacheService;
        }

        #endregion

        /// <summary>
        /// One cache entry per customer, so each administrator's export reads the query of that
        /// administrator's own last search.
        /// </summary>
        private string cacheKey => $"3D19067C-80DF-46DF-9504-1CCEEB292870.{_workContext.CurrentCustomer.Id}";


        #region Methods
        /// <summary>
        /// Builds the page's initial state: the localized filter and sort labels, the URL from
        /// which the page loads its UI values, the match-condition and delimiter dropdowns, the
        /// language lists and the two preselected languages. Unlike the Ajax actions, it returns
        /// the access-denied view when the permission check fails.
        /// </summary>
        public ActionResult Index()
        {
            if (!_permissionService.Authorize(ResourceTranslatorPluginPermissions.AccessTranslationPlugin))
                return AccessDeniedView();

            var viewModel = new TranslatorSettingsViewModel
            {
                StringResourceFilter = _localizationService.GetResource(
                        "QuaroRoPlugins.ResourceTranslator.views.translator.resourceFilter.select"),
                StringResourceSort = _localizationService.GetResource("QuaroRo.plugins.resourceTranslator.common.Sort"),
                KendoSetupDataUrl = Url.Action(nameof(GetUiValues), "ResourceTranslator", new { area = AreaNames.Admin }),
                ShowMatchCondition = ShowMatchCondition.All,
                Delimiter = Delimiters.CurrentCulture
            };

            // Only three match conditions are offered, so the SecondResourceNotTranslated case
            // that GetPrimaryFilter handles is never chosen from this list.
            viewModel.MatchConditions.AddRange(new List<SelectListItem>
            {
                new SelectListItem 
                {
                    Value = ShowMatchCondition.All.ToString(),
                    Text = _localizationService.GetResource("QuaroRo.plugins.resourceTranslator.Matchcondition.All"),
                    Selected = true
                },
                new SelectListItem
                {
                    Value = ShowMatchCondition.Same.ToString(),
                    Text = _localizationService.GetResource("QuaroRo.plugins.resourceTranslator.Matchcondition.same")
                },
                new SelectListItem
                {
                    Value = ShowMatchCondition.FirstResourceNotTranslated.ToString(),
                    Text = _localizationService.GetResource("QuaroRo.plugins.resourceTranslator.Matchcondition.firstNotTranslated")
                }
            });

            viewModel.Delimiters.AddRange(new List<SelectListItem>
            {
                new SelectListItem 
                {
                    Value = Delimiters.CurrentCulture.ToString(),
                    Text = _localizationService.GetResource(PluginStringResources.LabelDelimiterOptionDefault)
                },
                new SelectListItem 
                {
                    Value = Delimiters.Comma.ToString(),
                    Text = _localizationService.GetResource(PluginStringResources.LabelDelimiterComma)
                },
                new SelectListItem
                {
                    Value = Delimiters.Semicolon.ToString(),
                    Text = _localizationService.GetResource(PluginStringResources.LabelDelimiterSemicolon)
                }
            });

            // The working language becomes the source, and the destination is the first other
            // language in the list. With only one language installed, source and destination are
            // the same, and GetResources then answers with "nothing found".
            var allLanguages = _languageService.GetAllLanguages();
            var workingLanguage = _workContext.WorkingLanguage;
            // Language ids are passed through the identity convertor before they are compared with
            // the ids from the language service.
            var mainLanguage = IdentityConvertor.ToIdentity(workingLanguage.Id);
            var firstLanguage = allLanguages.FirstOrDefault(language => language.Id == mainLanguage);
            var secondLanguage = allLanguages.FirstOrDefault(language => language.Id != firstLanguage.Id);
            viewModel.Languages = allLanguages.Select(language => new SelectListItem
            {
                Text = language.Name,
                Value = language.Id.ToString()
            }).ToList();
            viewModel.SourceLanguageId = firstLanguage.Id.ToString();
            viewModel.DestinationLanguageId = secondLanguage != null ? secondLanguage.Id.ToString() : firstLanguage.Id.ToString();
            viewModel.IsRTL = false;
            return View(viewModel);
        }

        #region Ajax

        /// <summary>
        /// Returns, as JSON, every text and URL the page script needs, so the script itself holds
        /// no localized strings or routes.
        /// </summary>
        [HttpGet]
        public IActionResult GetUiValues()
        {
            if (!_permissionService.Authorize(ResourceTranslatorPluginPermissions.AccessTranslationPlugin))
            {
                var message = _localizationService.GetResource("Account.Login.WrongCredentials");
                return ErrorJson(message);
            }

            // The admin area settings are resolved on each call and supply the default grid page
            // size and the list of page sizes.
            var settings = EngineContext.Current.Resolve<AdminAreaSettings>();
            var viewModel = new UIValues
            {
                StringResourceFilter =
                    _localizationService.GetResource(
                        "QuaroRoPlugins.ResourceTranslator.views.translator.resourceFilter.select"),
                GetResourcesUrl =
                    Url.Action(nameof(GetResources), "ResourceTranslator", new { area = AreaNames.Admin }),
                DownloadCsvUrl =
                    Url.Action(nameof(GetAsCsv), "ResourceTranslator",
                        new { area = AreaNames.Admin, delimiter = "{delimiter}", onlyCurrentPage = "{onlyCurrentPage}" }),
                UpdateResourceUrl =
                    Url.Action(nameof(UpdateTranslateResource), "ResourceTranslator", new { area = AreaNames.Admin }),
                ImportResourcesUrl =
                    Url.Action("ImportResources", "ResourceTranslator", new { area = AreaNames.Admin }),
                DefaultGridPageSize = settings.DefaultGridPageSize,
                GridPageSize = settings.GridPageSizes,
                OperationSuccess =
                    _localizationService.GetResource(
                        "QuaroRoPlugins.ResourceTranslator.views.translator.operation.success"),
                OperationFail =
                    _localizationService.GetResource
                        ("QuaroRoPlugins.ResourceTranslator.views.translator.operation.fail"),
                InteractionSuccess =
                    _localizationService.GetResource
                        ("QuaroRoPlugins.ResourceTranslator.views.translator.interaction.success"),
                InteractionFail =
                    _localizationService.GetResource
                        ("QuaroRoPlugins.ResourceTranslator.views.translator.interaction.fail"),
                NothingFound =
                    _localizationService.GetResource
                        ("QuaroRoPlugins.ResourceTranslator.views.translator.nothingFound")
            };
            return Json(viewModel);
        }
        
        /// <summary>
        /// Saves one edited grid row as two updates. If the source update fails, its error is
        /// returned and the destination value is never written; if the source update succeeds and
        /// the destination update fails, the source change stays saved.
        /// </summary>
        [HttpPost]
        public IActionResult UpdateTranslateResource(LocaleStringTranslatedResource translatedResource)
        {
            if (!_permissionService.Authorize(ResourceTranslatorPluginPermissions.AccessTranslationPlugin))
                return AccessDeniedKendoGridJson();

            var result = UpdateStringResource(translatedResource.ResourceName, 
                                              translatedResource.SourceValue, 
                                              translatedResource.SourceLanguageId);
            // On failure the ErrorMessage of the OperationResult is returned in the Errors field.
            if (!result.IsSuccessful)
            {
                return Json(new { Errors = result.ErrorMessage });
            }

            result = UpdateStringResource(translatedResource.ResourceName, 
                                          translatedResource.DestinationValue, 
                                          translatedResource.DestinationLanguageId);
            if (!result.IsSuccessful)
            {
                return Json(new { Errors = result.ErrorMessage });
            }
            // An empty 200 response signals success, while both failure paths answer with JSON
            // that carries an Errors field.
            return new OkResult();
        }



        /// <summary>
        /// Serves the grid: reads the JSON body, validates it, builds a ResourceSearchQuery, caches
        /// it for export and returns one page of rows with the total count.
        /// </summary>
        [HttpPost]
        public ActionResult GetResources()
        {
            if (!_permissionService.Authorize(ResourceTranslatorPluginPermissions.AccessTranslationPlugin))
                return AccessDeniedView();

            var filterParams = string.Empty;
            // The filter arrives as a raw JSON body rather than through model binding, so the body
            // is read to the end synchronously and then deserialized.
            using (var bodyStream = new StreamReader(Request.Body))
                filterParams = bodyStream.ReadToEndAsync().GetAwaiter().GetResult();
            var filters = JsonConvert.DeserializeObject<SearchTranslatorFilter>(filterParams);

            // A page size below Constants.MIN_PAGE_SIZE, including zero or a negative number, is
            // raised to that minimum.
            if (filters.PageSize < Constants.MIN_PAGE_SIZE)
                filters.PageSize = Constants.MIN_PAGE_SIZE;
            var response = new TranslatedResource();

            // Comparing a language with itself is answered with the "nothing found" text in
            // Errors, and no query is run or cached.
            if (filters.SourceLanguageId == filters.DestinationLanguageId)
            {
                response.Errors = _localizationService.GetResource("QuaroRoPlugins.ResourceTranslator.views.translator.nothingFound");
                return Json(response);
            }

            var query = new ResourceSearchQuery
            {
                PrimaryFilter = GetPrimaryFilter(filters.ShowMatchCondition),
                SourceLanguage = new Language { Id = IdentityConvertor.ToIdentity(filters.SourceLanguageId) },
                DestinationLanguage = new Language { Id = IdentityConvertor.ToIdentity(filters.DestinationLanguageId) },
                StartAt = filters.Skip,
                Count = filters.PageSize
            };
            SetStringFilters(query, filters.Filter);
            SetOrderParameters(query, filters.Sort);

            // GetAsCsv reads back the query that this customer's most recent GetResources call
            // stored here, kept for 30 minutes.
            _cacheService.Set(cacheKey, query, 30);

            // The query is cached before the search runs, so a failed search still leaves its
            // query available to the export.
            var result = _resourceTranslatorService.SearchResources(query);
            if (!result.IsSuccessful)
            {
                response.Errors = result.ErrorMessage;
                return Json(response);
            }
            
            // Each result row is sent back with the language ids from the request, so the row the
            // grid posts to UpdateTranslateResource already names both languages.
            response.Data = result.Content.Resources.Select(i => new LocaleStringTranslatedResource
            {
                DestinationLanguageId = filters.DestinationLanguageId,
                SourceLanguageId = filters.SourceLanguageId,
                ResourceName = i.Name,
                SourceValue = i.Value,
                DestinationValue = i.DestinationResourceValue
            }).ToList();
            response.Total = result.Content.TotalCount;
            return Json(response);
        }
        
        /// <summary>
        /// Applies only the first sort entry. A null or empty list sorts by name ascending, while a
        /// list whose first entry is null uses the service's default order ascending.
        /// </summary>
        private void SetOrderParameters(ResourceSearchQuery query, IEnumerable<Sort> sorts)
        {
            if (sorts == null || !sorts.Any())
            {
                query.ResultOrder.OrderBy = OrderBy.Name;
                query.ResultOrder.OrderDirection = OrderDirection.Asc;
                return;
            }

            var orderParameters = sorts.FirstOrDefault();
            if (orderParameters == null)
            {
                query.ResultOrder.OrderBy = OrderBy.Default;
                query.ResultOrder.OrderDirection = OrderDirection.Asc;
                return;
            }

            // The comparison is ordinal and case sensitive, so only the exact text "desc" sorts
            // descending and "DESC" or null sorts ascending.
            query.ResultOrder.OrderDirection = string.Equals("desc", orderParameters.Dir)
                    ? OrderDirection.Desc : OrderDirection.Asc;

            // The grid's column names map to the service's order fields: firstResource to Value,
            // secondResource to DestinationValue and resourceName to Name; any other field gets
            // the default order. For example, field "secondResource" with dir "desc" gives
            // DestinationValue descending.
            var orderField = orderParameters.Field;
            if (string.Equals(orderField, "firstResource"))
            {
                query.ResultOrder.OrderBy = OrderBy.Value;
                return;
            }

            if (string.Equals(orderField, "secondResource"))
            {
                query.ResultOrder.OrderBy = OrderBy.DestinationValue;
                return;
            }

            if (string.Equals(orderField, "resourceName"))
            {
                query.ResultOrder.OrderBy = OrderBy.Name;
                return;
            }

            query.ResultOrder.OrderBy = OrderBy.Default;
        }

        /// <summary>
        /// Exports the current customer's last search as a CSV download, either the page shown in
        /// the grid or, when onlyCurrentPage is false, every matching record. Failures are raised
        /// as exceptions rather than returned as JSON.
        /// </summary>
        [HttpGet]
        public IActionResult GetAsCsv(
            [FromQuery] int delimiter = 0, 
            [FromQuery] bool onlyCurrentPage = true)
        {
            if (!_permissionService.Authorize(ResourceTranslatorPluginPermissions.AccessTranslationPlugin))
                return AccessDeniedView();

            // When this customer has no cached query, the factory supplies an empty one, which
            // carries no languages, so the export stops at the language checks below.
            var query = 
                _cacheService.Get(cacheKey, () => new ResourceSearchQuery());
          
            if (query == null)
            {
                Logger.Warning("CacheKey,3D19067C-80DF-46DF-9504-1CCEEB292870, query not found.");
                throw new ResourceTranslatorException(_localizationService.GetResource("Error,cacheKey"));
            }
            // Filters, languages, paging and order are copied into a fresh query, so the paging
            // changes below affect only the copy, and the export keeps the grid's sort.
            query = new ResourceSearchQuery
            {
                Count = query.Count,
                DestinationFilter = query.DestinationFilter,
                DestinationLanguage = query.DestinationLanguage,
                PrimaryFilter = query.PrimaryFilter,
                ResourceNameFilter = query.ResourceNameFilter,
                SourceFilter = query.SourceFilter,
                SourceLanguage = query.SourceLanguage,
                StartAt = query.StartAt,
                ResultOrder = { OrderBy = query.ResultOrder.OrderBy, OrderDirection = query.ResultOrder.OrderDirection }
            };
            Language firstLanguage = null;
            Language secondLanguage = null;
            // A lookup failure is logged and swallowed here; the null checks that follow then
            // raise it as a language-not-found error.
            try
            {
                var allLanguages = _languageService.GetAllLanguages();
                firstLanguage = allLanguages.FirstOrDefault(l => l.Id == query.SourceLanguage.Id);
                secondLanguage = allLanguages.FirstOrDefault(l => l.Id == query.DestinationLanguage.Id);
            }
            catch (Exception exception)
            {
                Logger.Error("Error,resourceTranslator.languages", exception);
            }
            if (firstLanguage == null)
            {
                throw new ResourceTranslatorException(_localizationService.GetResource("Error,language.first.notfound"));
            }
            if (secondLanguage == null)
            {
                throw new ResourceTranslatorException(_localizationService.GetResource("Error,language.second.notfound"));
            }

            // For a full export, the copied query starts at Constants.ONLY_PAGE and asks for
            // Constants.ALL_RECORDS, whatever page size the grid used.
            if (!onlyCurrentPage)
            {
                query.StartAt = Constants.ONLY_PAGE;
                query.Count = Constants.ALL_RECORDS;
            }
            var searchResult = _resourceTranslatorService.SearchResources(query);
            if (!searchResult.IsSuccessful)
            {
                Logger.Warning(searchResult.ErrorMessage);
                throw new ResourceTranslatorException(searchResult.ErrorMessage);
            }
            // The name joins the two language names and a local timestamp down to milliseconds, so
            // exports made within the same second still get different names.
            var fileName = $"{firstLanguage.Name}_{secondLanguage.Name}_{DateTime.Now.ToString("yyyyMMdd_HHmmssfff")}.csv";
            var settings = new CsvResourcesSettings()
            {
                FirstLanguage = firstLanguage,
                SecondLanguage = secondLanguage,
	            Result = searchResult.Content
            };
            var csvSettings = new CsvSettings
            {
                Delimiter = ConvertDelimiterToString(delimiter),
                FileName = fileName
            };
            // The CSV writing is handed to CsvResourcesResult, which receives a blob service from
            // the factory along with the languages, the search result, the delimiter and the file
            // name.
            var toCsvResult = new CsvResourcesResult(ServiceFactory.CreateBlobService(), Logger, settings, csvSettings);
            try
            {
                var stream = toCsvResult.WriteFile();
                return File(stream, Constants.APPLICATION_OCTET_STREAM, fileName);
            }
            catch (Exception exception)
            {
                Logger.Error("Error,resourceTranslator.csv.export", exception);
                // The error is rethrown after logging, so the caller still sees the failure.
                throw ;
            }
        }

        /// <summary>
        /// Reads a file in the layout GetAsCsv writes (a header row, then the resource name, the
        /// destination value and the source value on each row) and saves each row's values in the
        /// two languages, the same way UpdateTranslateResource saves an edited row.
        /// </summary>
        [HttpPost]
        public IActionResult ImportResources(IFormFile importFile,
            [FromForm] int sourceLanguageId,
            [FromForm] int destinationLanguageId,
            [FromForm] int delimiter = 0)
        {
            // All three form fields are required besides the file; delimiter is converted exactly
            // as in the export, so a file has to be read with the delimiter it was written with.
            if (!_permissionService.Authorize(ResourceTranslatorPluginPermissions.AccessTranslationPlugin))
                return AccessDeniedKendoGridJson();

            if (importFile == null)
                return Json(new { Errors = _localizationService.GetResource(PluginStringResources.ErrorInvalidQuery) });

            var failedResources = new List<string>();
            var total = 0;
            // Parsing uses the current culture, the same one ConvertDelimiterToString falls back
            // on for the list separator.
            var configuration = new CsvConfiguration(CultureInfo.CurrentCulture)
            {
                Delimiter = ConvertDelimiterToString(delimiter)
            };
            using (var reader = new StreamReader(importFile.OpenReadStream()))
            using (var parser = new CsvParser(reader, configuration))
            {
                // The first row holds the headers.
                parser.Read();
                while (parser.Read())
                {
                    var row = parser.Record;
                    // Column 2 holds the source value and column 1 the destination value. For
                    // example, the row "Admin.Title,Titel,Title" saves "Title" to the source
                    // language and "Titel" to the destination language.
                    var result = UpdateStringResource(row[0], row[2], sourceLanguageId);
                    if (result.IsSuccessful)
                        result = UpdateStringResource(row[0], row[1], destinationLanguageId);
                    if (!result.IsSuccessful)
                    {
                        // A row whose source update fails is not attempted in the destination
                        // language, and its resource name is listed once among the failures.
                        failedResources.Add(row[0]);
                        continue;
                    }
                    total++;
                }
            }

            // Errors is null when every row was saved, otherwise the failed resource names joined
            // by ", "; Total counts only the rows that were fully saved.
            return Json(new { Errors = failedResources.Any() ? string.Join(", ", failedResources) : null, Total = total });
        }

        #endregion


        protected override string GetProductUrl() => Constants.PRODUCT_URL;

        /// <summary>
        /// The single write path for both editing and import: it converts the posted language id
        /// and sends the name and value to the translator service, returning that service's result
        /// unchanged.
        /// </summary>
        private OperationResult UpdateStringResource(string resourceName, string newValue, int languageId)
        {
            var language = new Language { Id = IdentityConvertor.ToIdentity(languageId) };
            var translatedResource = new LocaleStringResource
            {
                ResourceName = resourceName,
                ResourceValue = newValue,
            };
            return _resourceTranslatorService.UpdateResource(language, translatedResource);
        }
             
        #region private methods

        /// <summary>
        /// Translates the page's match condition into the service filter. Any value outside the
        /// four cases throws a NopException that carries the "nothing found" text.
        /// </summary>
        private PrimaryFilter GetPrimaryFilter(ShowMatchCondition showMatchCondition)
        {
            switch (showMatchCondition)
            {
                case ShowMatchCondition.All:
                    return PrimaryFilter.All;
                case ShowMatchCondition.Same:
                    return PrimaryFilter.Same;
                // The first language's resource is not translated when the second language's value
                // is missing, which the service filters as SecondResourceNotTranslated.
                case ShowMatchCondition.FirstResourceNotTranslated:
                    return PrimaryFilter.SecondResourceNotTranslated;
                // This case mirrors the one above, so each not-translated condition is sent to the
                // service as the opposite-numbered filter.
                case ShowMatchCondition.SecondResourceNotTranslated:
                    return PrimaryFilter.FirstResourceNotTranslated;
            }
            throw new NopException(_localizationService.GetResource("QuaroRoPlugins.ResourceTranslator.views.translator.nothingFound"));
        }

        /// <summary>
        /// Comma and Semicolon map to their character. CurrentCulture and any unknown value use the
        /// list separator of the current thread culture, for example "," under en-US.
        /// </summary>
        private static string ConvertDelimiterToString(int delimiter)
        {
            if (delimiter == (int) Delimiters.Comma)
                return Constants.COMMA;
            if (delimiter == (int) Delimiters.Semicolon)
                return Constants.SEMICOLON;
            return Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;
        }
        
        /// <summary>
        /// Gives each query filter field at most one filter; when the grid sends two entries for
        /// the same field the later one wins, and unknown field names are ignored. It uses the same
        /// column names as SetOrderParameters.
        /// </summary>
        private void SetStringFilters(ResourceSearchQuery query, Filter filter)
        {
            if (filter?.Filters == null)
                return;

            foreach (var item in filter.Filters)
            {
                if (string.Equals(item.Field, "resourceName"))
                {
                    query.ResourceNameFilter = ConvertToSearchFilter(item);
                }
                else if (string.Equals(item.Field, "firstResource"))
                {
                    query.SourceFilter = ConvertToSearchFilter(item);
                }
                else if (string.Equals(item.Field, "secondResource"))
                {
                    query.DestinationFilter = ConvertToSearchFilter(item);
                }
            }
        }
        
        /// <summary>
        /// Trims the filter value, so "  Admin " is searched as "Admin", and leaves a null value as
        /// null.
        /// </summary>
        private SearchFilter ConvertToSearchFilter(Filter filter)
        {
            var filters = new SearchFilter
            {
                Value = filter.Value?.ToString().Trim(),
            };
            // Constants.CONTAINS gives a substring match and Constants.STARTS_WITH a prefix match.
            // Any other operation, including null, is not supported.
            if (Constants.CONTAINS.Equals(filter.Operator))
                filters.Operation = MatchOperation.Contains;
            else if (Constants.STARTS_WITH.Equals(filter.Operator))
                filters.Operation = MatchOperation.StartWith;
            else
                throw new NotSupportedFilterException(_localizationService.GetResource(PluginStringResources.ErrorNotSupportedFilter));
            return filters;
        }

		#endregion

        #endregion
	}
}
