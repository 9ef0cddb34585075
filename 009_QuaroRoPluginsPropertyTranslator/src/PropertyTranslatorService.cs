/*
 * Keeps the per-language translations of one entity property in step with an edited set of locale
 * texts, and serves paged searches and single-property lookups over those translations.
 * UpdateResource reads the stored translations once through the repository. It then compares each
 * incoming locale with the stored row for the same language and hands it to Insert, Update or
 * Delete, stopping at the first failed write. Each write then records a customer activity, and a
 * failure there is only logged. SearchResources checks both languages against the language service
 * before building a repository filter, and GetProperties checks its query fields before reading;
 * caught failures are logged through LogError and returned as failed results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.PropertyTranslator.Installation;
using QuaroRo.Plugins.PropertyTranslator.Interfaces;
using QuaroRo.Plugins.PropertyTranslator.Models;
using Embedded;

namespace QuaroRo.Plugins.PropertyTranslator
{
    /// <summary>
    /// Generic over the stored resource type, which must expose LanguageId and Value:
    /// UpdateResource matches rows by the first and compares texts by the second. Derived classes
    /// supply the repository for a concrete T.
    /// </summary>
    public abstract class PropertyTranslatorService<T> : BaseService, IPropertyTranslatorService<T> where T : IStringPropertyResource
    {
        private readonly ILocalizationService _localizedStringService;
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILanguageService _languageService;
        /// <summary>
        /// Single source for all reads and writes of translations; every public method here reaches
        /// the data only through it.
        /// </summary>
        private readonly IPropertyTranslatorRepository<T> _resourceRepository;

        /// <summary>
        /// Logger, plugin and localization service go to BaseService, from which Logger, IsLicensed
        /// and the OperationResult helpers used below are inherited.
        /// </summary>
        public PropertyTranslatorService(
            IPropertyTranslatorRepository<T> resourceRepository,
            ILocalizationService localizationService,
            ICustomerActivityService customerActivityService,
            IPlugin pluginService,
            ILogger logger,
            ILanguageService languageService,
            IPluginDescriptor pluginDescriptor
        ) : base(logger, pluginService, localizationService)
        {
            _localizedStringService = localizationService;
            _customerActivityService = customerActivityService;
            _languageService = languageService;
            _resourceRepository = resourceRepository;
        }

        public OperationResult UpdateResource(UpdateLocales updateLocales)
        {
            List<Language> allLanguages;
            // A failure loading languages stops the whole update before any translation is read or
            // written.
            try
            {
                LogBeginMethod();
                allLanguages = _languageService.GetAllLanguages();
            }
            catch (Exception ex)
            {
                LogError(MethodName(), Code(@"Base service returns null results of _localizedStringService.GetLocaleResourcesByName()."), ex);
                return OperationFailed();
            }

            PropertyTranslationsResult<T> defaultTranslations;
            try
            {
                LogBeginMethod();
                // The lookup is keyed by the same EntityProperties the locales belong to, with
                // Group as object name and Name as property name, so the stored rows match the
                // edited property.
                PropertyQuery translationsQuery = new PropertyQuery();
                translationsQuery.ObjectName = updateLocales.EntityProperties.Group;
                translationsQuery.EntityId = updateLocales.EntityProperties.EntityId;
                translationsQuery.PropertyName = updateLocales.EntityProperties.Name;

                defaultTranslations = _resourceRepository.GetPropertyTranslations(translationsQuery);
                // A null from the repository is treated as no stored translations, so every
                // non-empty incoming locale becomes an insert.
                if (defaultTranslations == null)
                {
                    defaultTranslations = new PropertyTranslationsResult<T> { Resources = new List<T>() };
                }
            }
            catch (Exception ex)
            {
                LogError(MethodName(), string.Format(Code("Type not findOne in database Entity Id:{0}"), updateLocales.EntityProperties.EntityId), ex);
                return OperationFailed();
            }

            // Example: stored rows exist for languages 1 and 2; incoming locales are language 1
            // with its unchanged text (skipped), language 2 with empty text (deleted) and language
            // 3 with new text (inserted).
            foreach (LocaleResource localeResource in updateLocales.Locales)
            {
                string localeResourceValue = localeResource.Text;

                // Only the first stored row for a language is matched, so with several rows for
                // one language the others are left as they are.
                var translation = defaultTranslations.Resources.FirstOrDefault(c => c.LanguageId == localeResource.LanguageId);
                OperationResult result;

                if (translation == null)
                {
                    // Empty or null text with no stored row means there is nothing to remove, so
                    // the locale is skipped.
                    if (!string.IsNullOrEmpty(localeResourceValue))
                    {
                        result = Insert(updateLocales.EntityProperties, localeResource);
                    }
                    else
                    {
                        continue;
                    }
                }
                else if (string.Equals(localeResourceValue, translation.Value))
                {
                    // Text equal to the stored value, compared ordinally and case-sensitively,
                    // needs no write.
                    continue;
                }
                else
                {
                    // Here a stored row exists and the text differs: non-empty text overwrites the
                    // row, while empty or null text removes it.
                    if (!string.IsNullOrEmpty(localeResourceValue) && translation != null)
                    {
                        result = Update(updateLocales.EntityProperties, localeResource, translation);
                    }
                    else
                    {
                        result = Delete(updateLocales.EntityProperties, localeResource, translation);
                    }
                }

                // Locales after a failed one are not processed, and writes already made for
                // earlier locales stay in place.
                if (!result.IsSuccessful)
                {
                    return result;
                }
            }

            return OperationSucceed();
        }


        /// <summary>
        /// Adds a row for a language that had none. The repository write alone decides the result;
        /// the activity entry after it is best effort, so the insert still reports success if
        /// logging the activity fails.
        /// </summary>
        private OperationResult Insert(EntityProperties entityProperties, LocaleResource localeResource)
        {
            try
            {
                _resourceRepository.InsertResource(entityProperties, localeResource);
            }
            catch (Exception ex)
            {
                LogError(MethodName(), string.Format(Code("Type not insert in database Name = {0}"), entityProperties.EntityId), ex);
                return OperationFailed();
            }
            try
            {
                // The activity records group, property name and entity id as text, with the same
                // changed message that Update uses.
                _customerActivityService.InsertActivity(
                    PropertyTranslatorCustomerActivityTypes.SystemNameUpdatedResourceConst,
                    PluginStringResources.CustomerActivityUpdateResourceMessageHasBeenChanged,
                    entityProperties.Group,
                    entityProperties.Name,
                    entityProperties.EntityId.ToString());
            }
            catch (Exception ex)
            {
                LogError(MethodName(), Code("Failed to insert customer activity."), ex);
            }
            return OperationSucceed();
        }

        /// <summary>
        /// Changes an existing translation in place; translation must be the stored row matched by
        /// language id in UpdateResource.
        /// </summary>
        private OperationResult Update(EntityProperties entityProperties, LocaleResource localeResource, T translation)
        {
            // A repository exception fails the update, and no activity is written for it.
            try
            {
                LogBeginMethod();
                _resourceRepository.UpdateResource(entityProperties, localeResource, translation);
            }
            catch (Exception ex)
            {
                LogError(MethodName(), Code("Type not updated in database"), ex);
                return OperationFailed();
            }
            // As in Insert, a failed activity entry is logged but does not fail the update.
            try
            {
                _customerActivityService.InsertActivity(
                    PropertyTranslatorCustomerActivityTypes.SystemNameUpdatedResourceConst,
                    PluginStringResources.CustomerActivityUpdateResourceMessageHasBeenChanged,
                    entityProperties.Group, entityProperties.Name, entityProperties.EntityId.ToString());
            }
            catch (Exception ex)
            {
                LogError(MethodName(), Code("Failed to insert customer activity after update."), ex);
            }
            return OperationSucceed();
        }

        /// <summary>
        /// Removes the stored row of a language whose incoming text is empty; translation is the
        /// non-null row matched in UpdateResource, and the error logs read its Id and LanguageId.
        /// </summary>
        private OperationResult Delete(EntityProperties entityProperties, LocaleResource localeResource, T translation)
        {
            try
            {
                _resourceRepository.DeleteResource(entityProperties, localeResource, translation);
            }
            catch (Exception ex)
            {
                LogError(MethodName(), string.Format(Code("Deleted entry failed. Id = {0}. Language = {1}"), translation.Id, translation.LanguageId.ToString()), ex);
                return OperationFailed();
            }
            try
            {
                // Records the deleted message, unlike Insert and Update, which record the changed
                // message.
                _customerActivityService.InsertActivity(
                    PropertyTranslatorCustomerActivityTypes.SystemNameUpdatedResourceConst,
                    PluginStringResources.CustomerActivityUpdateResourceMessageDeleted,
                    entityProperties.Group,
                    entityProperties.Name,
                    entityProperties.EntityId.ToString());
            }
            catch (Exception ex)
            {
                LogError(MethodName(), string.Format(Code("Deleted entry failed. Id = {0}. Language = {1}"), translation.Id, translation.LanguageId.ToString()), ex);
            }
            return OperationSucceed();
        }

        /// <summary>
        /// Validates the query and both languages, works out paging, then builds a
        /// RepositorySearchFilter and returns the repository's result as content.
        /// </summary>
        public OperationContentResult<SearchResult<T>> SearchResources(PropertySearchQuery query)
        {
            // The null checks run in this order, so a null query is reported before the language
            // checks that would otherwise throw on query.SourceLanguage.
            if (query == null)
            {
                LogError(MethodName(), Code("Invalid key search."));
                return OperationContentFailed<SearchResult<T>>(PluginStringResources.ErrorInvalidQuery);
            }

            if (query.SourceLanguage == null)
            {
                LogError(MethodName(), Code("Invalid entity filter"));
                return OperationContentFailed<SearchResult<T>>();
            }

            if (query.DestinationLanguage == null)
            {
                LogError(MethodName(), Code("Invalid localized name filter"));
                return OperationContentFailed<SearchResult<T>>();
            }

            List<Language> languages;
            // The source language must be in the language service's list, matched by Id; an
            // exception from the service is also reported as a missing source language.
            try
            {
                LogBeginMethod();
                languages = _languageService.GetAllLanguages();

                LogBeginMethod();
                if (languages.FirstOrDefault(c => c.Id == query.SourceLanguage.Id) == null)
                {
                    LogError(MethodName(), Code("Invalid query language id. Language instance null, id doesn't exist, null expected"));
                    return OperationContentFailed<SearchResult<T>>(PluginStringResources.ErrorSourceLanguageNotFound);
                }
            }
            catch (Exception ex)
            {
                LogError(MethodName(), Code("Invalid query language id. Language instance null, id doesn't exist, null expected"), ex);
                return OperationContentFailed<SearchResult<T>>(PluginStringResources.ErrorSourceLanguageNotFound);
            }

            // Reuses the list loaded above, which is assigned there because every failure in that
            // block returns early.
            try
            {
                LogBeginMethod();
                if (languages.FirstOrDefault(c => c.Id == query.DestinationLanguage.Id) == null)
                {
                    LogError(MethodName(), Code("Invalid query compare language id. Language instance null, id doesn't exist, null expected"));
                    return OperationContentFailed<SearchResult<T>>(PluginStringResources.ErrorDestinationLanguageNotFound);
                }
            }
            catch (Exception ex)
            {
                LogError(MethodName(), Code("Invalid query compare language id. Language instance null, id doesn't exist, null expected"), ex);
                return OperationContentFailed<SearchResult<T>>(PluginStringResources.ErrorDestinationLanguageNotFound);
            }

            // A Count of zero means no page size was given, so a stored default from EmbeddedData
            // is used; a StartAt below a stored bound is replaced by a stored start value.
            int pageSize = query.Count == 0 ? EmbeddedData.ReadInt32(48) : query.Count;
            int pageIndex = query.StartAt < EmbeddedData.ReadInt32(52) ? EmbeddedData.ReadInt32(56) : query.StartAt;

            // When IsLicensed is false, the requested page size is clamped: values at or
            // below the stored lower bound take a stored default, and larger ones are capped by
            // Math.Min at a stored maximum. This overrides the default chosen above.
            if (!IsLicensed)
            {
                if (query.Count <= EmbeddedData.ReadInt32(60))
                {
                    pageSize = EmbeddedData.ReadInt32(64);
                }
                else
                {
                    pageSize = Math.Min(EmbeddedData.ReadInt32(68), query.Count);
                }
            }

            // StartAt and Take carry the resolved paging, after any licence clamp has been
            // applied.
            RepositorySearchFilter filter = new RepositorySearchFilter();
            filter.StartAt = pageIndex;
            filter.Take = pageSize;
            filter.SourceLanguage = query.SourceLanguage;

            ValueSearchFilter searchFilter = new ValueSearchFilter();
            // The destination language is set on the outer filter; its own value filter is added
            // further down only when its Id is present.
            filter.DestinationLanguage = query.DestinationLanguage;
            // The search token goes into the value filter of the source language.
            searchFilter.Filter = query.SourceFilter;
            // One primary filter setting drives two flags: whether empty values are matched and
            // whether only same values are searched, each decided by comparing the enum's integer
            // value.
            searchFilter.ValueIsEmpty = (int)query.PrimaryFilter == EmbeddedData.ReadInt32(72);
            filter.SourceFilter = searchFilter;
            filter.OnlySameValues = (int)query.PrimaryFilter == EmbeddedData.ReadInt32(76);

            ResultOrder order = new ResultOrder();
            // Only Value sorts by value and any non-zero direction sorts descending, so unknown
            // enum values fall back to these rather than failing.
            order.OrderBy = query.ResultOrder.OrderBy == OrderBy.Value ? OrderBy.Value : OrderBy.Name;
            // Example: OrderBy.Value with Asc stays Value and Asc, while any other OrderBy with
            // any direction other than Asc becomes Name and Desc.
            order.OrderDirection = query.ResultOrder.OrderDirection != OrderDirection.Asc ? OrderDirection.Desc : OrderDirection.Asc;
            filter.Order = order;

            // The repository also receives the licence state, in addition to the page size already
            // clamped for it.
            filter.IsLicensed = IsLicensed;

            // With a compare language id set, the compare language's value filter takes the
            // query's DestinationFilter; without one it matches any value.
            if (filter.DestinationLanguage?.Id != null)
            {
                filter.DestinationFilter = new ValueSearchFilter { Filter = query.DestinationFilter };
            }

            try
            {
                LogBeginMethod();
                // A null result counts as failure, so callers get content only when the repository
                // returned a SearchResult.
                SearchResult<T> result = _resourceRepository.Search(filter);
                if (result == null)
                {
                    LogError(MethodName(), Code("Search returned no result"));
                    return OperationContentFailed<SearchResult<T>>();
                }
                return SuccessfulOperationContentResult<SearchResult<T>>(result);
            }
            catch (Exception ex)
            {
                // A repository exception is logged with the exception and returned as a failed
                // result without a message resource.
                LogError(MethodName(), Code("Invalid Result"), ex);
                return OperationContentFailed<SearchResult<T>>();
            }
        }

        /// <summary>
        /// Validates every key before reading: object and property names must not be blank, and the
        /// entity, source-language and destination-language ids, read through GetId, must be
        /// non-empty strings.
        /// </summary>
        public OperationContentResult<PropertyTranslationsResult<T>> GetProperties(PropertyQuery propertyQuery)
        {
            // propertyQuery must not be null: it is dereferenced here outside any try, so a null
            // query throws instead of returning a failed result.
            if (string.IsNullOrWhiteSpace(propertyQuery.ObjectName))
            {
                LogError(MethodName(), Code("Invalid entity filter"));
                return OperationContentFailed<PropertyTranslationsResult<T>>();
            }

            if (string.IsNullOrWhiteSpace(propertyQuery.PropertyName))
            {
                LogError(MethodName(), Code("Invalid property name filter"));
                return OperationContentFailed<PropertyTranslationsResult<T>>();
            }

            // EntityId is rejected when whitespace only, but the language ids below are rejected
            // only when null or empty, so a whitespace-only language id reaches the repository.
            if (string.IsNullOrWhiteSpace(propertyQuery.EntityId?.GetId()))
            {
                LogError(MethodName(), Code("Invalid Key filter entity Id as positive"));
                return OperationContentFailed<PropertyTranslationsResult<T>>();
            }

            if (string.IsNullOrEmpty(propertyQuery.SourceLanguage?.GetId()))
            {
                LogError(MethodName(), Code("Invalid Key filter LanguageId as positive"));
                return OperationContentFailed<PropertyTranslationsResult<T>>();
            }

            if (string.IsNullOrEmpty(propertyQuery.DestinationLanguage?.GetId()))
            {
                LogError(MethodName(), Code("Invalid compare language filter"));
                return OperationContentFailed<PropertyTranslationsResult<T>>();
            }

            try
            {
                LogBeginMethod();
                PropertyTranslationsResult<T> result = _resourceRepository.GetPropertyTranslations(propertyQuery);
                // Unlike UpdateResource and SearchResources, a null from the repository is passed
                // on here as successful content.
                return SuccessfulOperationContentResult<PropertyTranslationsResult<T>>(result);
            }
            catch (Exception ex)
            {
                LogError(MethodName(), Code("Invalid return values"), ex);
                return OperationContentFailed<PropertyTranslationsResult<T>>();
            }
        }

        /// <summary>
        /// Gets the name of the calling method, for log lines.
        /// </summary>
        private static string MethodName([CallerMemberName] string methodName = null)
        {
            return methodName;
        }

        /// <summary>
        /// Logs that the calling method begins a step.
        /// </summary>
        private void LogBeginMethod([CallerMemberName] string methodName = null)
        {
            // Logs at debug level with only the method name, so several calls within one method
            // write identical lines.
            Logger.Debug(methodName);
        }

        /// <summary>
        /// Logs an error of the given method, with the exception when there is one.
        /// </summary>
        private void LogError(string methodName, string message, Exception exception = null)
        {
            // Without an exception only the message is written; with one, the exception is passed
            // to the logger alongside the same text.
            if (exception == null)
            {
                Logger.Error($"{methodName}: {message}");
            }
            else
            {
                Logger.Error($"{methodName}: {message}", exception);
            }
        }

        /// <summary>
        /// Marks a fixed log text; the text is returned unchanged.
        /// </summary>
        private static string Code(string text)
        {
            return text;
        }
    }
}
