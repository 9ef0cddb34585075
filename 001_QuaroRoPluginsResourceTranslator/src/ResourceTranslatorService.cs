/*
 * Saves translated string resources and searches them across a source and a destination language.
 * UpdateResource fills in the language's SEO code and any stored entry through the language and
 * localization services. It then inserts or updates the value and records a customer activity that
 * describes the change. SearchResources checks the query against the stored languages, sets paging
 * from the licence state held by the base class, and passes a filter to the repository. Handled
 * failures come back through the base class's operation-result helpers rather than as exceptions.
 */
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
        /// <summary>
        /// Only SearchResources reads from this repository; UpdateResource reads and writes through
        /// the localization service instead.
        /// </summary>
        private readonly IResourceTranslatorRepository _resourceRepository;

        #endregion

        #region Constructor

        /// <summary>
        /// Logger, plugin and localization services go to the base class, which this class relies
        /// on for Logger, IsLicensed and the OperationSucceed/OperationFailed family of helpers;
        /// the other services are kept in the fields for the methods below.
        /// </summary>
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
        /// Returns success when nothing needed writing, and failure only when the insert or update
        /// call throws. Both arguments are changed in place: language.UniqueSeoCode is copied from
        /// the stored language, and stringResource.Id takes the Id of an existing entry so the
        /// later branch can choose between update and insert.
        /// </summary>
        public OperationResult UpdateResource(Language language, LocaleStringResource stringResource)
        {
            // Starts empty so that a missing entry, or a lookup that throws, counts as having no
            // previous value in every comparison below.
            string previousValue = string.Empty;

            // Fill in the language details from the stored languages..
            try
            {
                // Only the SEO code is taken from the match, for use in the activity parameters. A
                // language that is not found is logged but the update still goes ahead, and an
                // exception here is ignored.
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
                Logger.ProcessingRequestAndResponse($"{nameof(UpdateResource)}::({nameof(stringResource)}={stringResource.ResourceName}), ({nameof(language)}={language.Id})");

                // A found entry supplies both the Id and the old value. A lookup that throws is
                // logged, and the method then carries on as if no entry existed.
                var localeStringResource = _localizationService.GetResource(language, stringResource.ResourceName);
                if (localeStringResource != null)
                {
                    stringResource.Id = localeStringResource.Id;
                    previousValue = localeStringResource.ResourceValue;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("Failed to locate matching content for ({0}) ({1}).", stringResource.ResourceName, language.Id), ex);
            }

            // Example: with a stored 'Save' and a new 'Save', this returns success with no write
            // and no activity entry.
            if (previousValue.Equals(stringResource.ResourceValue))
            {
                // Ignore if identical..
                Logger.ProcessingRequestAndResponse($"{nameof(UpdateResource)}::Ignore.");
                return OperationSucceed();
            }

            // An absent or empty stored value with an empty new value also counts as no change, so
            // no empty entry is inserted.
            if (previousValue.IsEmpty())
            {
                if (stringResource.ResourceValue.IsEmpty())
                {
                    Logger.ProcessingRequestAndResponse($"{nameof(UpdateResource)}::Ignore2.");
                    return OperationSucceed();
                }
            }

            // Without a stored match the Id is still empty, which selects the insert path.
            // Otherwise the stored entry is updated.
            if (string.IsNullOrEmpty(stringResource.Id))
            {
                // A failed insert returns at once, so no activity entry is written for it.
                try
                {
                    Logger.ProcessingRequestAndResponse($"{nameof(UpdateResource)}::({nameof(_localizationService.InsertResource)}::({nameof(stringResource)}={stringResource.ResourceName}), ({nameof(language)}={language.Id})");

                    _localizationService.InsertResource(language, stringResource);
                }
                catch (Exception ex)
                {
                    Logger.Error($"{nameof(UpdateResource)}::{nameof(_localizationService.InsertResource)}::Failed.", ex);
                    return OperationFailed();
                }
            }
            else
            {
                // Reached only when the lookup above copied an existing Id into stringResource, so
                // the stored entry is changed in place.
                try
                {
                    Logger.ProcessingRequestAndResponse($"{nameof(UpdateResource)}::({nameof(_localizationService.UpdateResource)}::({nameof(stringResource)}={stringResource.ResourceName}), ({nameof(language)}={language.Id})");

                    _localizationService.UpdateResource(language, stringResource);
                }
                catch (Exception ex)
                {
                    Logger.Error($"{nameof(UpdateResource)}::{nameof(_localizationService.UpdateResource)}::Failed.", ex);
                    return OperationFailed();
                }
            }

            // The template and its arguments depend on which side is empty. The empty-old case is
            // tested first, so a new value that replaces nothing uses the OldEmpty form. Example:
            // old empty and new 'Hallo' gives the resource name, the SEO code and 'Hallo'.
            string message = null;
            object[] parameters;

            // Do a customer activity entry....
            if (previousValue.IsEmpty())
            {
                message = PluginStringResources.CustomerActivityUpdateResourceMessageOldEmpty;
                parameters = new object[] {
                    stringResource.ResourceName,
                    language.UniqueSeoCode,
                    stringResource.ResourceValue
                };
            }
            else if (stringResource.ResourceValue.IsEmpty())
            {
                // Reached when a stored value is cleared; the old value is logged because the new
                // one holds nothing.
                message = PluginStringResources.CustomerActivityUpdateResourceMessageNewEmpty;
                parameters = new object[] {
                    stringResource.ResourceName,
                    language.UniqueSeoCode,
                    previousValue
                };
            }
            else
            {
                // Only this case passes four arguments, with the old value before the new one, so
                // the template must expect that order.
                message = PluginStringResources.CustomerActivityUpdateResourceMessageDifferent;
                parameters = new object[] {
                    stringResource.ResourceName,
                    language.UniqueSeoCode,
                    previousValue,
                    stringResource.ResourceValue
                };
            }

            // The resource is already saved at this point, so a failure to record the activity is
            // only logged and the method still returns success.
            try
            {
                Logger.ProcessingRequestAndResponse($"{nameof(UpdateResource)}::({nameof(_customerActivityService.InsertActivity)}::({nameof(stringResource)}={stringResource.ResourceName}), ({nameof(language)}={language.Id})");

                _customerActivityService.InsertActivity(PluginStringResources.CustomerActivityUpdateResourceName, message, parameters);
            }
            catch (Exception ex)
            {
                Logger.Error($"{nameof(UpdateResource)}::({nameof(_customerActivityService.InsertActivity)}::Failed::({nameof(stringResource)}={stringResource.ResourceName}), ({nameof(language)}={language.Id})", ex);
            }

            return OperationSucceed();
        }

        /// <summary>
        /// Checks the query and both languages, works out the paging, and passes a filter to the
        /// repository. A null query reports an invalid-query error. Unknown languages report a language
        /// error. Any other failure returns a plain failed result.
        /// </summary>
        public OperationContentResult<SearchResult> SearchResources(ResourceSearchQuery query)
        {
            // This null check must come first because every later check reads members of the
            // query.
            if (query == null)
            {
                Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::OperationContentFailed::({nameof(query)} == null).");
                return OperationContentFailed<SearchResult>(PluginStringResources.ErrorInvalidQuery);
            }

            // Unlike the not-found checks below, the missing-language checks return a failure
            // without a message.
            if (query.SourceLanguage == null)
            {
                Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::OperationContentFailed::({nameof(query.SourceLanguage)} == null).");
                return OperationContentFailed<SearchResult>();
            }

            if (query.DestinationLanguage == null)
            {
                Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::OperationContentFailed::({nameof(query.DestinationLanguage)} == null).");
                return OperationContentFailed<SearchResult>();
            }

            List<Language> languages;

            // Check the values here..
            try
            {
                Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::({nameof(_languageService.GetAllLanguages)})::({nameof(query.SourceLanguage)}={query.SourceLanguage.ToJson()}).");

                // The list is fetched once and reused for the destination check. The catch
                // returns, so the second block never runs without it.
                languages = _languageService.GetAllLanguages();

                Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::({nameof(_languageService.GetAllLanguages)}).");

                // Only the Id is compared; other fields of the query's language are not checked
                // against the stored one.
                if (languages.FirstOrDefault(l => l.Id == query.SourceLanguage.Id) == null)
                {
                    Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::OperationContentFailed::(ErrorSourceLanguageNotFound)::({nameof(query.SourceLanguage)}={query.SourceLanguage.ToJson()}), ({nameof(languages)}={string.Join(",", languages.Select(l => l.UniqueSeoCode)).ToJson()}).");
                    return OperationContentFailed<SearchResult>(PluginStringResources.ErrorSourceLanguageNotFound);
                }
            }
            catch (Exception ex)
            {
                // An exception while loading or checking the languages is reported as a missing
                // source language.
                Logger.Error(nameof(SearchResources), ex);
                return OperationContentFailed<SearchResult>(PluginStringResources.ErrorSourceLanguageNotFound);
            }

            // Check the values here..
            try
            {
                Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::({nameof(query.DestinationLanguage)}={query.DestinationLanguage.ToJson()}).");

                // Uses the same list as the source check, so both languages are matched against
                // one snapshot of the stored languages.
                if (languages.FirstOrDefault(l => l.Id == query.DestinationLanguage.Id) == null)
                {
                    Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::OperationContentFailed.");
                    return OperationContentFailed<SearchResult>(PluginStringResources.ErrorDestinationLanguageNotFound);
                }
            }
            catch (Exception ex)
            {
                // An exception here is reported as a missing destination language.
                Logger.Error(nameof(SearchResources), ex);
                return OperationContentFailed<SearchResult>(PluginStringResources.ErrorDestinationLanguageNotFound);
            }

            // StartAt is the zero-based index of the first row and is passed through unchanged.
            var startAt = query.StartAt;

            // A page size below 5 becomes 52 (for example 3 becomes 52). Without a licence this is
            // replaced just below: sizes above 30 are capped at 30 and smaller ones are raised to
            // at least 5. For example, 3 becomes 5, 12 stays 12 and 100 becomes 30.
            var pageSize = query.Count < 5 ? 52 : query.Count;
            // The licensed branch keeps the value from the line above, and the unlicensed branch
            // recomputes from query.Count instead. So for unlicensed callers the 52 default never
            // survives.
            if (!IsLicensed)
            {
                // Not licensed..
                if (query.Count > 30)
                {
                    pageSize = 30;
                }
                else
                {
                    pageSize = Math.Max(5, query.Count);
                }
            }

            // The primary filter decides three flags. FirstResourceNotTranslated keeps empty source
            // values, SecondResourceNotTranslated keeps empty destination values, and Same restricts
            // results to entries with the same value in both languages.
            var filter = new RepositorySearchFilter
            {
                Take = pageSize,
                StartAt = startAt,
                NameFilter = query.ResourceNameFilter,
                SourceLanguage = query.SourceLanguage,
                SourceFilter = new ValueSearchFilter
                {
                    Filter = query.SourceFilter,
                    ValueIsEmpty = query.PrimaryFilter == PrimaryFilter.FirstResourceNotTranslated
                },
                DestinationLanguage = query.DestinationLanguage,
                DestinationFilter = new ValueSearchFilter
                {
                    Filter = query.DestinationFilter,
                    ValueIsEmpty = query.PrimaryFilter == PrimaryFilter.SecondResourceNotTranslated
                },
                OnlySameValues = query.PrimaryFilter == PrimaryFilter.Same,
                IsLicensed = IsLicensed,
                Order = query.ResultOrder
            };

            // The filter also carries IsLicensed, so the repository receives the licence state
            // along with the paging already adjusted for it.
            try
            {
                Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::({nameof(_resourceRepository.Search)}::({filter.ToJson()}).");
                var searchResult = _resourceRepository.Search(filter);
                // A null result and any exception both give a failed result without a message;
                // only a non-null result is wrapped as a success.
                if (searchResult == null)
                {
                    Logger.ProcessingRequestAndResponse($"{nameof(SearchResources)}::OperationContentFailed.");
                    return OperationContentFailed<SearchResult>();
                }

                return SuccessfulOperationContentResult<SearchResult>(searchResult);
            }
            catch (Exception ex)
            {
                Logger.Error(nameof(SearchResources), ex);
                return OperationContentFailed<SearchResult>();
            }
        }

        #endregion
    }
}
