/*
 * Declares repository operations over string resources of type T: search, fetch a property's
 * translations, and insert, update or delete one per locale.
 */
using QuaroRo.Plugins.PropertyTranslator.Models;

namespace QuaroRo.Plugins.PropertyTranslator.Interfaces
{
    public interface IPropertyTranslatorRepository<T> where T : IStringPropertyResource
    {
        SearchResult<T> Search(RepositorySearchFilter filter);
        PropertyTranslationsResult<T> GetPropertyTranslations(PropertyQuery query);
        void UpdateResource(EntityProperties entity, LocaleResource localeResource, T dbLocale);
        /// <summary>
        /// Unlike update and delete, insert takes no existing stored record.
        /// </summary>
        void InsertResource(EntityProperties entity, LocaleResource localeResource);
        void DeleteResource(EntityProperties entity, LocaleResource localeResource, T dbLocale);
    }
}
