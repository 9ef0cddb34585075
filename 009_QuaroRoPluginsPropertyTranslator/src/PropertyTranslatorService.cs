using System;
using System.Collections.Generic;
using System.Linq;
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
    public abstract class PropertyTranslatorService<T> : BaseService, IPropertyTranslatorService<T> where T : IStringPropertyResource
    {
        private readonly ILocalizationService _localizedStringService;
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ILanguageService _languageService;
        private readonly IPropertyTranslatorRepository<T> _resourceRepository;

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
            // The language list loaded here is not read again in this method.
            List<Language> allLanguages;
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
                PropertyQuery translationsQuery = new PropertyQuery();
                translationsQuery.SetEntityName(updateLocales.EntityProperties().EntityName());
                translationsQuery.SetEntityId(updateLocales.EntityProperties().EntityId());
                translationsQuery.SetPropertyName(updateLocales.EntityProperties().PropertyName());

                defaultTranslations = _resourceRepository.GetPropertyTranslations(translationsQuery);
                // A null result from the repository is read as "no translations yet", so every
                // non-empty locale in the request becomes an insert.
                if (defaultTranslations == null)
                {
                    defaultTranslations = new PropertyTranslationsResult<T>();
                }
            }
            catch (Exception ex)
            {
                LogError(MethodName(), string.Format(Code("Type not findOne in database Entity Id:{0}"), updateLocales.EntityProperties().EntityId()), ex);
                return OperationFailed();
            }

            // Languages are processed in request order and the loop returns on the first failed
            // write, so languages handled before it stay written and later ones are never
            // attempted; a rerun skips the written ones because their stored value now matches.
            foreach (LocaleResource localeResource in updateLocales.Locales())
            {
                string localeResourceValue = localeResource.LocaleValue;

                // FirstOrDefault takes the first stored translation per language, so if the
                // repository returns two for one language, only the first is compared, updated or
                // deleted.
                var translation = defaultTranslations.Resources.FirstOrDefault(c => c.LanguageId == localeResource.LanguageId);
                OperationResult result;

                // No stored translation: a non-empty value is inserted, and a null or empty value
                // is skipped, so clearing a language that has no translation is not an error.
                if (translation == null)
                {
                    if (!string.IsNullOrEmpty(localeResourceValue))
                    {
                        result = Insert(updateLocales.EntityProperties(), localeResource);
                    }
                    else
                    {
                        continue;
                    }
                }
                else if (string.Equals(localeResourceValue, translation.Value))
                {
                    continue;
                }
                else
                {
                    // A stored translation exists here, so a non-empty value updates it and a null
                    // or empty value deletes it; clearing the text removes the row rather than
                    // storing an empty string.
                    if (!string.IsNullOrEmpty(localeResourceValue) && translation != null)
                    {
                        result = Update(updateLocales.EntityProperties(), localeResource, translation);
                    }
                    else
                    {
                        result = Delete(updateLocales.EntityProperties(), localeResource, translation);
                    }
                }

                // Insert, Update and Delete fail only when the repository call throws; a failure
                // to log customer activity is logged and still counts as success.
                if (!result.IsSuccess())
                {
                    return result;
                }
            }

            return OperationSucceeded();
        }


        /// <summary>
        /// Writes a new translation for one language and then records the change in the customer
        /// activity log.
        /// </summary>
        private OperationResult Insert(EntityProperties entityProperties, LocaleResource localeResource)
        {
            try
            {
                _resourceRepository.InsertResource(entityProperties, localeResource);
            }
            catch (Exception ex)
            {
                LogError(MethodName(), string.Format(Code("Type not insert in database Name = {0}"), entityProperties.EntityId()), ex);
                return OperationFailed();
            }
            try
            {
                _customerActivityService.InsertActivity(
                    Code("EditPropertyTranslations"),
                    PluginStringResources.CustomerActivityUpdateResourceMessageHasBeenChanged,
                    entityProperties.EntityName(),
                    entityProperties.PropertyName(),
                    entityProperties.EntityId().ToString());
            }
            catch (Exception ex)
            {
                LogError(MethodName(), Code("Failed to insert customer activity."), ex);
            }
            return OperationSucceeded();
        }

        /// <summary>
        /// Changes an existing translation in place; Translation must be the stored row matched by
        /// language id in UpdateResource.
        /// </summary>
        private OperationResult Update(EntityProperties entityProperties, LocaleResource localeResource, T Translation)
        {
            try
            {
                LogBeginMethod();
                _resourceRepository.UpdateResource(entityProperties, localeResource, Translation);
            }
            catch (Exception ex)
            {
                LogError(MethodName(), Code("Type not updated in database"), ex);
                return OperationFailed();
            }
            try
            {
                _customerActivityService.InsertActivity(
                    Code("EditPropertyTranslations"),
                    PluginStringResources.CustomerActivityUpdateResourceMessageHasBeenChanged,
                    entityProperties.EntityName(), entityProperties.PropertyName(), Translation.LanguageId.ToString());
            }
            catch (Exception ex)
            {
                LogError(MethodName(), Code("Failed to insert customer activity after update."), ex);
            }
            return OperationSucceeded();
        }

        /// <summary>
        /// Removes the stored translation for one language; called only when the new value is null
        /// or empty.
        /// </summary>
        private OperationResult Delete(EntityProperties entityProperties, LocaleResource localeResource, T Translation)
        {
            try
            {
                _resourceRepository.DeleteResource(entityProperties, localeResource, Translation);
            }
            catch (Exception ex)
            {
                LogError(MethodName(), string.Format(Code("Deleted entry failed. Id = {0}. Language = {1}"), Translation.Id, Translation.LanguageId.ToString()), ex);
                return OperationFailed();
            }
            try
            {
                _customerActivityService.InsertActivity(
                    Code("EditPropertyTranslations"),
                    PluginStringResources.CustomerActivityUpdateResourceMessageDeleted,
                    entityProperties.EntityName(),
                    entityProperties.PropertyName(),
                    entityProperties.EntityId().ToString());
            }
            catch (Exception ex)
            {
                LogError(MethodName(), string.Format(Code("Deleted entry failed. Id = {0}. Language = {1}"), Translation.Id, Translation.LanguageId.ToString()), ex);
            }
            return OperationSucceeded();
        }

        /// <summary>
        /// Both the language and the compare language must be set and present in the platform's
        /// language list before the repository is searched; each check returns a failed result
        /// rather than throwing.
        /// </summary>
        public OperationContentResult<SearchResult<T>> SearchResources(PropertySearchQuery query)
        {
            if (query == null)
            {
                LogError(MethodName(), Code("Invalid key search."));
                return OperationContentFailed<SearchResult<T>>(PluginStringResources.PropertySearchQueryIsNotCorrect);
            }

            if (query.Language() == null)
            {
                LogError(MethodName(), Code("Invalid entity filter"));
                return OperationContentFailed<SearchResult<T>>();
            }

            if (query.CompareLanguage() == null)
            {
                LogError(MethodName(), Code("Invalid localized name filter"));
                return OperationContentFailed<SearchResult<T>>();
            }

            List<Language> languages;
            try
            {
                LogBeginMethod();
                languages = _languageService.GetAllLanguages();

                LogBeginMethod();
                // A null from GetAllLanguages throws here and is caught below, so it gives the
                // same "no language found" result as an unknown id.
                if (languages.FirstOrDefault(c => c.LanguageId == query.Language().LanguageId) == null)
                {
                    LogError(MethodName(), Code("Invalid query language id. Language instance null, id doesn't exist, null expected"));
                    return OperationContentFailed<SearchResult<T>>(PluginStringResources.NoLanguageFound);
                }
            }
            catch (Exception ex)
            {
                LogError(MethodName(), Code("Invalid query language id. Language instance null, id doesn't exist, null expected"), ex);
                return OperationContentFailed<SearchResult<T>>(PluginStringResources.NoLanguageFound);
            }

            try
            {
                LogBeginMethod();
                if (languages.FirstOrDefault(c => c.LanguageId == query.CompareLanguage().LanguageId) == null)
                {
                    LogError(MethodName(), Code("Invalid query compare language id. Language instance null, id doesn't exist, null expected"));
                    return OperationContentFailed<SearchResult<T>>(PluginStringResources.NoLanguageFound);
                }
            }
            catch (Exception ex)
            {
                LogError(MethodName(), Code("Invalid query compare language id. Language instance null, id doesn't exist, null expected"), ex);
                return OperationContentFailed<SearchResult<T>>(PluginStringResources.NoLanguageFound);
            }

            // A page size of zero and a page index below the stored bound are replaced by stored
            // defaults before the repository sees them.
            int pageSize = query.PageSize() == 0 ? EmbeddedData.ReadInt32(48) : query.PageSize();
            int pageIndex = query.PageIndex() < EmbeddedData.ReadInt32(52) ? EmbeddedData.ReadInt32(56) : query.PageIndex();

            // When IsAllResources() is false, the requested page size is clamped: values at or
            // below the stored lower bound take a stored default, and larger ones are capped by
            // Math.Min at a stored maximum. This overrides the default chosen above.
            if (!IsAllResources())
            {
                if (query.PageSize() <= EmbeddedData.ReadInt32(60))
                {
                    pageSize = EmbeddedData.ReadInt32(64);
                }
                else
                {
                    pageSize = Math.Min(EmbeddedData.ReadInt32(68), query.PageSize());
                }
            }

            RepositorySearchFilter filter = new RepositorySearchFilter();
            filter.SetPageIndex(pageIndex);
            filter.SetPageSize(pageSize);
            filter.SetLanguage(query.Language());

            ValueSearchFilter searchFilter = new ValueSearchFilter();
            // The entity name goes into the key filter, and the search token goes into the
            // separate value filter built next.
            searchFilter.SetValue(query.EntityName());
            filter.SetKeyFilter(searchFilter);
            filter.SetCompareLanguage(query.CompareLanguage());
            searchFilter = new ValueSearchFilter();
            searchFilter.SetValue(query.SearchToken());
            // One keyword setting drives two flags: whether the token is matched as a keyword and
            // whether only values are searched, each decided by comparing the enum's integer
            // value.
            searchFilter.SetKeyword((int)query.PropertyValueKeyword() == EmbeddedData.ReadInt32(72));
            filter.SetValueFilter(searchFilter);
            filter.SetValueSearchOnly((int)query.PropertyValueKeyword() == EmbeddedData.ReadInt32(76));

            ResultOrder order = new ResultOrder();
            // Any non-zero sort field sorts by value and any non-zero direction sorts descending,
            // so unknown enum values fall back to these rather than failing.
            order.SetOrderBy((int)query.SortOrder().SortBy() != 0 ? OrderBy.Value : OrderBy.Name);
            order.SetOrderDirection((int)query.SortOrder().Direction() != 0 ? OrderDirection.Descending : OrderDirection.Ascending);
            filter.SetResultOrder(order);

            filter.SetAllResources(IsAllResources());

            RepositorySearchFilter repositoryFilter = filter;
            // With a compare language id set, the value filter built from the search token is
            // replaced by ValueSearchFilterHolder.Filter, so the token has no effect in that case.
            if (repositoryFilter.IsCompareLanguageIdSet())
            {
                repositoryFilter.SetValueFilter(ValueSearchFilterHolder.Filter);
            }

            try
            {
                LogBeginMethod();
                SearchResult<T> result = _resourceRepository.Search(repositoryFilter);
                // A null search result is reported as a failure, while an empty result is returned
                // as success.
                if (result == null)
                {
                    LogError(MethodName(), Code("Search returned no result"));
                    return OperationContentFailed<SearchResult<T>>();
                }
                return SuccessfulOperationContentResult<SearchResult<T>>(result);
            }
            catch (Exception ex)
            {
                LogError(MethodName(), Code("Invalid Result"), ex);
                return OperationContentFailed<SearchResult<T>>();
            }
        }

        /// <summary>
        /// All five query fields must be non-empty before the repository is called. Entity name,
        /// property name and entity id are also rejected when only whitespace; the language ids are
        /// rejected only when null or empty.
        /// </summary>
        public OperationContentResult<PropertyTranslationsResult<T>> GetProperties(PropertyQuery propertyQuery)
        {
            if (string.IsNullOrWhiteSpace(propertyQuery.EntityName()))
            {
                LogError(MethodName(), Code("Invalid entity filter"));
                return OperationContentFailed<PropertyTranslationsResult<T>>();
            }

            if (string.IsNullOrWhiteSpace(propertyQuery.PropertyName()))
            {
                LogError(MethodName(), Code("Invalid property name filter"));
                return OperationContentFailed<PropertyTranslationsResult<T>>();
            }

            if (string.IsNullOrWhiteSpace(propertyQuery.EntityId()))
            {
                LogError(MethodName(), Code("Invalid Key filter entity Id as positive"));
                return OperationContentFailed<PropertyTranslationsResult<T>>();
            }

            if (string.IsNullOrEmpty(propertyQuery.LanguageId()))
            {
                LogError(MethodName(), Code("Invalid Key filter LanguageId as positive"));
                return OperationContentFailed<PropertyTranslationsResult<T>>();
            }

            if (string.IsNullOrEmpty(propertyQuery.CompareLanguageId()))
            {
                LogError(MethodName(), Code("Invalid compare language filter"));
                return OperationContentFailed<PropertyTranslationsResult<T>>();
            }

            try
            {
                LogBeginMethod();
                // Unlike UpdateResource, a null result from the repository is passed on to the
                // caller inside a successful result.
                PropertyTranslationsResult<T> result = _resourceRepository.GetPropertyTranslations(propertyQuery);
                return SuccessfulOperationContentResult<PropertyTranslationsResult<T>>(result);
            }
            catch (Exception ex)
            {
                LogError(MethodName(), Code("Invalid return values"), ex);
                return OperationContentFailed<PropertyTranslationsResult<T>>();
            }
        }
    }
}
