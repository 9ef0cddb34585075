using System;
using System.Collections.Generic;
using System.Linq;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Extensions;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ResourceTranslator.Installation;
using QuaroRo.Plugins.ResourceTranslator.Interfaces;
using QuaroRo.Plugins.ResourceTranslator.Models;

namespace QuaroRo.Plugins.ResourceTranslator
{
    /// <summary>
    /// This class will be a BaseService but the non generic version as it deals
    /// directly with strings..
    /// </summary>
    public abstract class ResourceTranslatorService : BaseService, IResourceTranslatorService
    {
        #region Declarations

        private readonly ILocalizationService _localizationService;
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILanguageService _languageService;
        private readonly IResourceTranslatorRepository _resourceRepository;

        #endregion

        #region Constructor

        public ResourceTranslatorService(IResourceTranslatorRepository resourceRepository, ILocalizationService localizationService,
            ICustomerActivityService customerActivityService, IPlugin pluginService, ILogger logger, ILanguageService languageService,
            QuaroRo.Plugins.Core.Interfaces.Plugin.IPluginDescriptor pluginDescriptor)
            : base(logger, pluginService, localizationService)
        {
            _localizationService = localizationService;
            _customerActivityService = customerActivityService;
            _languageService = languageService;
            _resourceRepository = resourceRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Stores a changed value for one resource in one language and records the change as a
        /// customer activity. An unchanged value is skipped and still counts as success.
        /// </summary>
        public OperationResult UpdateResource(Language language, LocaleStringResource stringResource)
        {
            // This stays empty when no stored entry exists or the lookup throws. An empty new
            // value then counts as no change, and the activity message takes the old-empty form.
            string previousValue = string.Empty;

            // Fill in the language details from the stored languages..
            try
            {
                // Only UniqueSeoCode is copied from the stored language. It feeds the activity
                // message parameters. If the lookup fails or finds nothing, the caller's value is
                // kept and the update still goes ahead.
                var languageMatch = _languageService.GetAllLanguages().FirstOrDefault(l => l.Id == language.Id);
                if (languageMatch == null)
                {
                    Logger.Error(string.Format("Language '{0}' could not be found for the update.", language.Id));
                }
                else
                {
                    language.UniqueSeoCode = languageMatch.UniqueSeoCode;
                }
            }
            catch
            {
            }

            try
            {
                Logger.ProcessingRequestAndResponse($"{nameof(UpdateResource)}::({nameof(stringResource)}={stringResource.Name}), ({nameof(language)}={language.Id})");

                // The stored Id is copied onto the incoming resource. This lets the branch below
                // tell an existing entry from one without a stored match.
                var localeStringResource = _localizationService.GetResource(language, stringResource.Name);
                if (localeStringResource != null)
                {
                    stringResource.Id = localeStringResource.Id;
                    previousValue = localeStringResource.Value;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("Failed to locate matching content for ({0}) ({1}).", stringResource.Name, language.Id), ex);
            }

            // An identical value means there is nothing to write and nothing to record. It counts
            // as success, not failure.
            if (previousValue.Equals(stringResource.Value))
            {
                // Ignore if identical..
                Logger.ProcessingRequestAndResponse($"{nameof(UpdateResource)}::Ignore.");
                return OperationResult();
            }

            // When both the old and the new value are empty, nothing is written or logged as an
            // activity.
            if (previousValue.IsEmpty())
            {
                if (stringResource.Value.IsEmpty())
                {
                    Logger.ProcessingRequestAndResponse($"{nameof(UpdateResource)}::Ignore2.");
                    return OperationResult();
                }
            }

            // Without a stored match the Id is still empty, which selects the delete path.
            // Otherwise the stored entry is updated.
            if (string.IsNullOrEmpty(stringResource.Id))
            {
                try
                {
                    Logger.ProcessingRequestAndResponse($"{nameof(UpdateResource)}::({nameof(_localizationService.DeleteResource)}::({nameof(stringResource)}={stringResource.Name}), ({nameof(language)}={language.Id})");

                    _localizationService.DeleteResource(language, stringResource);
                }
                catch (Exception ex)
                {
                    Logger.Error($"{nameof(UpdateResource)}::{nameof(_localizationService.DeleteResource)}::Failed.", ex);
                    // A failed write returns failure before any activity is recorded, so
                    // activities only describe edits that went through.
                    return OperationFailed();
                }
            }
            else
            {
                try
                {
                    Logger.ProcessingRequestAndResponse($"{nameof(UpdateResource)}::({nameof(_localizationService.UpdateResource)}::({nameof(stringResource)}={stringResource.Name}), ({nameof(language)}={language.Id})");

                    _localizationService.UpdateResource(language, stringResource);
                }
                catch (Exception ex)
                {
                    Logger.Error($"{nameof(UpdateResource)}::{nameof(_localizationService.UpdateResource)}::Failed.", ex);
                    return OperationFailed();
                }
            }

            string message = null;
            object[] parameters;

            // Do a customer activity entry....
            if (previousValue.IsEmpty())
            {
                message = PluginStringResources.CustomerActivityUpdateResourceMessageOldEmpty;
                parameters = new object[] {
                    stringResource.Name,
                    language.UniqueSeoCode,
                    stringResource.Value
                };
            }
            else if (stringResource.Value.IsEmpty())
            {
                message = PluginStringResources.CustomerActivityUpdateResourceMessageNewEmpty;
                parameters = new object[] {
                    stringResource.Name,
                    language.UniqueSeoCode,
                    previousValue
                };
            }
            else
            {
                message = PluginStringResources.CustomerActivityUpdateResourceMessageDifferent;
                parameters = new object[] {
                    stringResource.Name,
                    language.UniqueSeoCode,
                    previousValue,
                    stringResource.Value
                };
            }

            try
            {
                Logger.ProcessingRequestAndResponse($"{nameof(UpdateResource)}::({nameof(_customerActivityService.InsertActivity)}::({nameof(stringResource)}={stringResource.Name}), ({nameof(language)}={language.Id})");

                // A failure here is only logged. The edit is already stored, so the operation
                // still reports success.
                _customerActivityService.InsertActivity(PluginStringResources.CustomerActivityUpdateResourceName, message, parameters);
            }
            catch (Exception ex)
            {
                Logger.Error($"{nameof(UpdateResource)}::({nameof(_customerActivityService.InsertActivity)}::Failed::({nameof(stringResource)}={stringResource.Name}), ({nameof(language)}={language.Id})", ex);
            }

            return OperationResult();
        }

        /// <summary>
        /// Checks the query and both languages, works out the paging, and passes a filter to the
        /// repository. A null query reports an internal error. Unknown languages report a language
        /// error. Any other failure returns a plain failed result.
        /// </summary>
        public OperationContentResult<SearchResult> SearchResources(ResourceSearchQuery query)
        {
            if (query == null)
            {
                Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::OperationContentFailed::({nameof(query)} == null).");
                return OperationContentFailed<SearchResult>(PluginStringResources.InternalError);
            }

            if (query.Language == null)
            {
                Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::OperationContentFailed::({nameof(query.Language)} == null).");
                return OperationContentFailed<SearchResult>();
            }

            if (query.TargetLanguage == null)
            {
                Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::OperationContentFailed::({nameof(query.TargetLanguage)} == null).");
                return OperationContentFailed<SearchResult>();
            }

            // This is assigned inside the try. Every catch below returns, so it is always set by
            // the time the target language check reads it.
            List<Language> languages;

            // Check the values here..
            try
            {
                Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::({nameof(_languageService.GetAllLanguages)})::({nameof(query.Language)}={query.Language.ToJson()}).");

                languages = _languageService.GetAllLanguages();

                Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::({nameof(_languageService.GetAllLanguages)}).");

                // The source language must be one of the stored languages, matched by Id. A
                // failure to load the languages is reported as the same language error.
                if (languages.FirstOrDefault(l => l.Id == query.Language.Id) == null)
                {
                    Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::OperationContentFailed::(LanguageInvalidError)::({nameof(query.Language)}={query.Language.ToJson()}), ({nameof(languages)}={string.Join(",", languages.Select(l => l.UniqueSeoCode)).ToJson()}).");
                    return OperationContentFailed<SearchResult>(PluginStringResources.LanguageInvalidError);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return OperationContentFailed<SearchResult>(PluginStringResources.LanguageInvalidError);
            }

            // Check the values here..
            try
            {
                Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::({nameof(query.TargetLanguage)}={query.TargetLanguage.ToJson()}).");

                // This reuses the language list loaded for the source check, so the target is
                // checked against the same snapshot without a second service call.
                if (languages.FirstOrDefault(l => l.Id == query.TargetLanguage.Id) == null)
                {
                    Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::OperationContentFailed.");
                    return OperationContentFailed<SearchResult>(PluginStringResources.LanguageInvalidError);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return OperationContentFailed<SearchResult>(PluginStringResources.LanguageInvalidError);
            }

            // Page 0 is treated as the first page, so paging here is 1-based. Any other value is
            // passed through unchanged.
            var pageIndex = query.Page == 0 ? 1 : query.Page;

            // A page size below 5 becomes 52 (for example 3 becomes 52). Without P2P this is
            // replaced just below: sizes above 30 are capped at 30 and smaller ones are raised to
            // at least 5. For example, 3 becomes 5, 12 stays 12 and 100 becomes 30.
            var pageSize = query.PageSize < 5 ? 52 : query.PageSize;
            if (!IsP2PEnabled)
            {
                // Non P2P..
                if (query.PageSize > 30)
                {
                    pageSize = 30;
                }
                else
                {
                    pageSize = Math.Max(5, query.PageSize);
                }
            }

            // Translation type decides three flags. All keeps empty source values, Untranslated
            // keeps empty target values, and Translated restricts results to translated entries.
            var filter = new RepositorySearchFilter
            {
                PageSize = pageSize,
                PageIndex = pageIndex,
                ResourceName = query.ResourceName,
                SourceLanguage = query.Language,
                SourceValueFilter = new ValueSearchFilter
                {
                    Value = query.SourceValue,
                    IncludeEmpty = query.TranslationType == TranslationType.All
                },
                TargetLanguage = query.TargetLanguage,
                TargetValueFilter = new ValueSearchFilter
                {
                    Value = query.TargetValue,
                    IncludeEmpty = query.TranslationType == TranslationType.Untranslated
                },
                TranslatedOnly = query.TranslationType == TranslationType.Translated,
                IsP2PEnabled = IsP2PEnabled,
                AllPluginResources = query.AllPluginResources
            };

            if (filter.HasAny())
            {
                filter.TargetValueFilter = ValueSearchFilter.Any;
            }

            try
            {
                Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::({nameof(_resourceRepository.SearchResources)}::({filter.ToJson()}).");
                var searchResult = _resourceRepository.SearchResources(filter);
                // A null result from the repository is treated as a failure rather than as an
                // empty result.
                if (searchResult == null)
                {
                    Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::OperationContentFailed.");
                    return OperationContentFailed<SearchResult>();
                }

                return SuccessfulOperationContentResult<SearchResult>(searchResult);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return OperationContentFailed<SearchResult>();
            }
        }

        #endregion
    }
}
