/*
 * Contract for searching, updating and reading translated string property resources of type T.
 */
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.PropertyTranslator.Models;

namespace QuaroRo.Plugins.PropertyTranslator.Interfaces
{
    public interface IPropertyTranslatorService<T> where T : IStringPropertyResource
    {
        OperationContentResult<SearchResult<T>> SearchResources(PropertySearchQuery query);

        /// <summary>
        /// Unlike the two queries, this update returns no content, only an operation result.
        /// </summary>
        OperationResult UpdateResource(UpdateLocales updateLocales);

        OperationContentResult<PropertyTranslationsResult<T>> GetProperties(PropertyQuery propertyQuery);
    }
}
