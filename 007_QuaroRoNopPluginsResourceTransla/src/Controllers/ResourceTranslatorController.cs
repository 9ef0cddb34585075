using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using QuaroRo.Nop.Core.Controllers;
using QuaroRo.Nop.Core.Interfaces;
using QuaroRo.Nop.Core.Models;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Base;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ResourceTranslator;
using QuaroRo.Plugins.ResourceTranslator.Interfaces;
using QuaroRo.Plugins.ResourceTranslator.Models;
using QuaroRo.Nop.Plugins.ResourceTranslator.Infrastructure.Interfaces;
using QuaroRo.Nop.Plugins.ResourceTranslator.Installation;
using QuaroRo.Nop.Plugins.ResourceTranslator.Results;
using QuaroRo.Nop.Plugins.ResourceTranslator.ViewModels;
using Newtonsoft.Json;
using Nop.Services.Customers;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Common;
using Nop.Core.Infrastructure;
using Nop.Services.Configuration;


namespace QuaroRo.Nop.Plugins.ResourceTranslator.Controllers
{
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
        private readonly IStaticCacheManager _cacheService;

        #endregion


        #region 'Ctor'

        public ResourceTranslatorController(ISettingService settingService, 
                                            ICustomerService customerService, 
                                            IWorkContext workContext,
                                            global::Nop.Services.Security.IPermissionService permissionService,
                                            IResourceTranslatorServiceFactory serviceFactory, 
                                            IStaticCacheManager cacheService,
                                            IIdentityConvertor<int> identityConvertor)
            : base(settingService, serviceFactory, identityConvertor)
        {
            _languageService = serviceFactory.GetLanguageService();
            _localizationService = serviceFactory.GetLocalizationService();
            _settingService = settingService;
            _customerService = customerService;
            _resourceTranslatorService = serviceFactory.GetResourceTranslatorService();
            _workContext = workContext;
            _permissionService = permissionService;
            _cacheService = cacheService;
        }

        #endregion

        private static readonly string cacheKey = "3D19067C-80DF-46DF-9504-1CCEEB292870";


        #region Methods
        public ActionResult Index()
        {
            // Every action checks the same plugin permission before doing any work.
            if (!_permissionService.Authorize(ResourceTranslatorPluginPermissions.AccessTranslationPlugin))
                return AccessDeniedView();

            var viewModel = new TranslatorSettingsViewModel
            {
                StringResourceFilter = _localizationService.GetResource(
                        "QuaroRoPlugins.ResourceTranslator.views.translator.resourceFilter.select"),
                StringResourceSort = _localizationService.GetResource("QuaroRo.plugins.resourceTranslator.common.Sort"),
                UiValuesUrl = Url.Action(nameof(GetUiValues), "ResourceTranslator", new { area = AreaNames.Admin }),
                MatchCondition = ShowMatchCondition.All,
                Delimiter = Delimiters.None
            };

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
                    Value = Delimiters.None.ToString(),
                    Text = _localizationService.GetResource("QuaroRo.Plugins.ResourceTranslator.Delimiters.none")
                },
                new SelectListItem 
                {
                    Value = Delimiters.Punctuations.ToString(),
                    Text = _localizationService.GetResource("QuaroRo.Plugins.ResourceTranslator.Delimiters.punctuations")
                },
                new SelectListItem
                {
                    Value = Delimiters.WhiteSpace.ToString(),
                    Text = _localizationService.GetResource("QuaroRo.Plugins.ResourceTranslator.Delimiters.whiteSpeace")
                }
            });

            var allLanguages = _languageService.GetAllLanguages();
            var workingLanguage = _workContext.WorkingLanguage;
            // The working language id is converted to the plugin's identity type so it can be
            // compared with the language list.
            var mainLanguage = IdentityConvertor.ToIdentity(workingLanguage.Id);
            var firstLanguage = allLanguages.FirstOrDefault(language => language.Identity == mainLanguage);
            // This picks the first language whose identity differs from the working language. With
            // only one language installed it is null, and both dropdowns then fall back to the
            // working language.
            var secondLanguage = allLanguages.FirstOrDefault(language => language.Identity != firstLanguage.Identity);
            viewModel.LanguageList = allLanguages.Select(language => new SelectListItem
            {
                Text = language.Name,
                Value = language.Identity.ToString()
            }).ToList();
            viewModel.FirstLanguageId = firstLanguage.Identity.ToString();
            // The second dropdown falls back to the first language when no other language exists.
            viewModel.SecondLanguageid = secondLanguage != null ? secondLanguage.Identity.ToString() : firstLanguage.Identity.ToString();
            viewModel.IsRTL = false;
            return View(viewModel);
        }

        #region Ajax

        [HttpGet]
        public IActionResult GetUiValues()
        {
            // This action is called from script, so a denied request gets an error JSON message
            // instead of a view.
            if (!_permissionService.Authorize(ResourceTranslatorPluginPermissions.AccessTranslationPlugin))
            {
                var message = _localizationService.GetResource("Account.Login.WrongCredentials");
                return ErrorJson(message);
            }

            // Grid page sizes come from the store's admin area settings, so the grid matches the
            // other admin grids.
            var settings = EngineContext.Current.Resolve<AdminAreaSettings>();
            var viewModel = new UIValues
            {
                StringResourceFilter =
                    _localizationService.GetResource(
                        "QuaroRoPlugins.ResourceTranslator.views.translator.resourceFilter.select"),
                GetResourcesUrl =
                    Url.Action(nameof(GetResources), "ResourceTranslator", new { area = AreaNames.Admin }),
                GetAsCsvUrl =
                    Url.Action(nameof(GetAsCsv), "ResourceTranslator",
                        new { area = AreaNames.Admin, delimiter = "{delimiter}", onlyCurrentPage = "{onlyCurrentPage}" }),
                UpdateResourceUrl =
                    Url.Action(nameof(UpdateTranslateResource), "ResourceTranslator", new { area = AreaNames.Admin }),
                ImportResourcesUrl =
                    Url.Action("ImportResources", "ResourceTranslator", new { area = AreaNames.Admin }),
                GridPageSize = settings.DefaultGridPageSize,
                GridPageSizes = settings.GridPageSizes,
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
        
        [HttpPost]
        public IActionResult UpdateTranslateResource(LocaleStringTranslatedResource translatedResource)
        {
            // Denial is answered in the grid's JSON format so the grid can show it.
            if (!_permissionService.Authorize(ResourceTranslatorPluginPermissions.AccessTranslationPlugin))
                return AccessDeniedKendoGridJson();

            // The first language is saved before the second. If the second update fails, the first
            // value stays saved and the error message is returned.
            var result = UpdateStringResource(translatedResource.ResourceName, 
                                              translatedResource.FirstResourceValue, 
                                              translatedResource.FirstLanguageId);
            // OperationResult is tested as a bool here, and false means failure. Its Message is
            // then returned in the Errors field.
            if (!result)
            {
                return Json(new { Errors = result.Message });
            }

            result = UpdateStringResource(translatedResource.ResourceName, 
                                          translatedResource.SecondResourceValue, 
                                          translatedResource.SecondLanguageId);
            if (!result)
            {
                return Json(new { Errors = result.Message });
            }
            return new OkResult();
        }



        [HttpPost]
        public ActionResult GetResources()
        {
            if (!_permissionService.Authorize(ResourceTranslatorPluginPermissions.AccessTranslationPlugin))
                return AccessDeniedView();

            var filterParams = string.Empty;
            // The filter arrives as a raw JSON body rather than through model binding, so it is
            // read and deserialized by hand.
            using (var bodyStream = new StreamReader(Request.Body))
                filterParams = bodyStream.ReadToEnd();
            var filters = JsonConvert.DeserializeObject<SearchTranslatorFilter>(filterParams);

            // Page sizes below the minimum, including zero or negative values, are raised to
            // Constants.MIN_PAGE_SIZE.
            if (filters.PageSize < Constants.MIN_PAGE_SIZE)
                filters.PageSize = Constants.MIN_PAGE_SIZE;
            var response = new TranslatedResource();

            // Comparing a language with itself returns the nothing-found message without running a
            // search.
            if (filters.FirstLanguageId == filters.SecondLanguageId)
            {
                response.ErrorMessage = _localizationService.GetResource("QuaroRoPlugins.ResourceTranslator.views.translator.nothingFound");
                return Json(response);
            }

            var query = new ResourceSearchQuery
            {
                PrimaryFilter = GetPrimaryFilter(filters.MatchCondition),
                FirstLanguage = new Language { Identity = IdentityConvertor.ToIdentity(filters.FirstLanguageId) },
                SecondLanguage = new Language { Identity = IdentityConvertor.ToIdentity(filters.SecondLanguageId) },
                PageNumber = filters.PageNumber,
                PageSize = filters.PageSize
            };
            StringFilters(query, filters.StringResourceFilter);
            SetOrderParameters(query, filters.Sorts);

            // The key is a fixed constant, so GetAsCsv reads back whichever query the most recent
            // GetResources call stored here, kept for 30 minutes.
            _cacheService.Set(cacheKey, query, 30);

            var result = _resourceTranslatorService.Search(query);
            if (!result)
            {
                response.ErrorMessage = result.Message;
                return Json(response);
            }
            
            // The language ids from the request are echoed on each row so that an edited row can
            // be posted back to UpdateTranslateResource unchanged.
            response.Resources = result.Content.SearchResultItems.Select(i => new LocaleStringTranslatedResource
            {
                SecondLanguageId = filters.SecondLanguageId,
                FirstLanguageId = filters.FirstLanguageId,
                ResourceName = i.ResourceName,
                FirstResourceValue = i.FirstLanguageValue,
                SecondResourceValue = i.SecondLanguageValue
            }).ToList();
            // Count is the total number of matches, not the row count of this page, so the grid
            // can page through all results.
            response.Count = result.Content.Count;
            return Json(response);
        }
        
        private void SetOrderParameters(ResourceSearchQuery query, IEnumerable<Sort> sorts)
        {
            // With no sort given, results are ordered by resource name ascending.
            if (sorts == null || !sorts.Any())
            {
                query.Order.OrderBy = OrderBy.ResourceName;
                query.Order.OrderDirection = OrderDirection.Asc;
                return;
            }

            // Only the first sort entry is used. A null entry falls back to resource id ascending.
            var orderParameters = sorts.FirstOrDefault();
            if (orderParameters == null)
            {
                query.Order.OrderBy = OrderBy.ResourceId;
                query.Order.OrderDirection = OrderDirection.Asc;
                return;
            }

            // Only the exact lowercase string "desc" gives descending order; any other value gives
            // ascending.
            query.Order.OrderDirection = string.Equals("desc", orderParameters.Dir)
                    ? OrderDirection.Desc : OrderDirection.Asc;

            var orderField = orderParameters.Field;
            if (string.Equals(orderField, "firstResource"))
            {
                query.Order.OrderBy = OrderBy.FirstLanguageValue;
                return;
            }

            if (string.Equals(orderField, "secondResource"))
            {
                query.Order.OrderBy = OrderBy.SecondLanguageValue;
                return;
            }

            if (string.Equals(orderField, "resourceName"))
            {
                query.Order.OrderBy = OrderBy.ResourceName;
                return;
            }

            // Field names other than the three known grid columns sort by resource id.
            query.Order.OrderBy = OrderBy.ResourceId;
        }

        [HttpGet]
        public IActionResult GetAsCsv(
            [FromQuery] int delimiter = 0, 
            [FromQuery] bool onlyCurrentPage = true)
        {
            if (!_permissionService.Authorize(ResourceTranslatorPluginPermissions.AccessTranslationPlugin))
                return AccessDeniedView();

            // If nothing is cached, the factory returns a new empty ResourceSearchQuery instead of
            // null.
            var query = 
                _cacheService.Get(cacheKey, () => new ResourceSearchQuery());
          
            if (query == null)
            {
                Logger.Warning("CacheKey,3D19067C-80DF-46DF-9504-1CCEEB292870, query not found.");
                throw new QuaroRoPluginException(_localizationService.GetResource("Error,cacheKey"));
            }
            // Filters, languages and paging are copied into a fresh query, so the paging changes
            // below affect only the copy. Order is not carried over, so the export does not reuse
            // the grid's sort.
            query = new ResourceSearchQuery
            {
                PageSize = query.PageSize,
                SecondLanguageValueFilter = query.SecondLanguageValueFilter,
                SecondLanguage = query.SecondLanguage,
                PrimaryFilter = query.PrimaryFilter,
                StringFilter = query.StringFilter,
                FirstLanguageValueFilter = query.FirstLanguageValueFilter,
                FirstLanguage = query.FirstLanguage,
                PageNumber = query.PageNumber
            };
            Language firstLanguage = null;
            Language sevondLanguage = null;
            try
            {
                var allLanguages = _languageService.GetAllLanguages();
                // Languages are looked up again in the current list so their names can go into the
                // file name and CSV. A language missing from that list causes one of the
                // exceptions below.
                firstLanguage = allLanguages.FirstOrDefault(l => l.Identity == query.FirstLanguage.Identity);
                sevondLanguage = allLanguages.FirstOrDefault(l => l.Identity == query.SecondLanguage.Identity);
            }
            catch (Exception exception)
            {
                Logger.Error("Error,resourceTranslator.languages", exception);
            }
            if (firstLanguage == null)
            {
                throw new QuaroRoPluginException(_localizationService.GetResource("Error,language.first.notfound"));
            }
            if (sevondLanguage == null)
            {
                throw new QuaroRoPluginException(_localizationService.GetResource("Error,language.second.notfound"));
            }

            // A full export asks for a single page holding all records. Otherwise the page the
            // grid last showed is exported.
            if (!onlyCurrentPage)
            {
                query.PageNumber = Constants.ONLY_PAGE;
                query.PageSize = Constants.ALL_RECORDS;
            }
            var searchResult = _resourceTranslatorService.Search(query);
            if (!searchResult)
            {
                Logger.Warning(searchResult.Message);
                throw new QuaroRoPluginException(searchResult.Message);
            }
            // The file name joins both language names and the current local time down to
            // milliseconds.
            var fileName = $"{firstLanguage.Name}_{sevondLanguage.Name}_{DateTime.Now.ToString("yyyyMdd_HHmmssfff")}.csv";
            var settings = new CsvResourcesSettings()
            {
                FirstLanguage = firstLanguage,
                SecondLanguage = sevondLanguage,
	            SearchResult = searchResult.Content
            };
            var csvSettings = new CsvSettings
            {
                Delimiter = ConvertDelimiterToString(delimiter),
                FileName = fileName
            };
            // The CSV is built from the search result together with both languages and the chosen
            // delimiter.
            var toCsvResult = new CsvResourcesResult(ControllerContext.HttpContext, Logger, settings, csvSettings);
            try
            {
                var stream = toCsvResult.GetStream();
                // The file is sent as a generic binary download under the file name built above.
                return File(stream, Constants.APPLICATION_OCTET_STREAM, fileName);
            }
            catch (Exception exception)
            {
                Logger.Error("Error,resourceTranslator.csv.export", exception);
                // The exception is logged and then rethrown with its original stack trace.
                throw ;
            }
        }

        #endregion


        protected override string GetProductUrl() => Constants.PRODUCT_URL;

        private OperationResult UpdateStringResource(string resourceName, string newValue, int languageId)
        {
            // Only the identity is set. The service is given the target language by identity
            // alone.
            var language = new Language { Identity = IdentityConvertor.ToIdentity(languageId) };
            var translatedResource = new LocaleStringResource
            {
                ResourceName = resourceName,
                ResourceValue = newValue,
            };
            return _resourceTranslatorService.UpdateStringResource(language, translatedResource);
        }
             
        #region private methods

        private PrimaryFilter GetPrimaryFilter(ShowMatchCondition showMatchCondition)
        {
            switch (showMatchCondition)
            {
                case ShowMatchCondition.All:
                    return PrimaryFilter.All;
                case ShowMatchCondition.Same:
                    return PrimaryFilter.SameValues;
                case ShowMatchCondition.FirstResourceNotTranslated:
                    return PrimaryFilter.MissingSecondLanguageValue;
                case ShowMatchCondition.SecondResourceNotTranslated:
                    return PrimaryFilter.MissingFirstLanguageValue;
            }
            // A match condition not listed above has no primary filter and ends the request with
            // an exception.
            throw new NopException(_localizationService.GetResource("QuaroRoPlugins.ResourceTranslator.views.translator.nothingFound"));
        }

        /// <summary>
        /// None maps to a single space and Punctuations to Constants.PUNCTUATIONS. WhiteSpace and
        /// any unknown value use the list separator of the current thread culture, for example ","
        /// under en-US.
        /// </summary>
        private static string ConvertDelimiterToString(int delimiter)
        {
            if (delimiter == (int) Delimiters.None)
                return Constants.SINGLE_SPACE.ToString();
            if (delimiter == (int) Delimiters.Punctuations)
                return Constants.PUNCTUATIONS;
            return Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;
        }
        
        private void StringFilters(ResourceSearchQuery query, Filter filter)
        {
            // A missing filter or filter list leaves the query without string filters.
            if (filter?.Filters == null)
                return;

            // Entries with unknown field names are ignored. If a field appears twice, the later
            // entry replaces the earlier one.
            foreach (var item in filter.Filters)
            {
                if (string.Equals(item.Field, "resourceName"))
                {
                    query.StringFilter = ConvertoToSearchFilter(item);
                }
                else if (string.Equals(item.Field, "firstResource"))
                {
                    query.FirstLanguageValueFilter = ConvertoToSearchFilter(item);
                }
                else if (string.Equals(item.Field, "secondResource"))
                {
                    query.SecondLanguageValueFilter = ConvertoToSearchFilter(item);
                }
            }
        }
        
        private SearchFilter ConvertoToSearchFilter(Filter filter)
        {
            // The value is trimmed, so "  abc " is searched as "abc".
            var filters = new SearchFilter
            {
                FilterValue = filter.Value.Trim(),
            };
            // Only the operation equal to Constants.CONTAINS gives a substring match. Every other
            // operation, including null, gives an exact match.
            filters.MatchOperation = !Constants.CONTAINS.Equals(filter.Operation) ? 
                                        MatchOperation.Equal : 
                                        MatchOperation.Contains;
            return filters;
        }

		#endregion

        #endregion
	}
}
