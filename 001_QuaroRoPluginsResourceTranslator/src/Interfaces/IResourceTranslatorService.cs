/*
 * Declares a service contract for searching resources and updating string resources.
 */
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ResourceTranslator.Models;

namespace QuaroRo.Plugins.ResourceTranslator.Interfaces
{
    public interface IResourceTranslatorService
    {
        OperationContentResult<SearchResult> SearchResources(ResourceSearchQuery query);

        /// <summary>
        /// Takes the language and the string resource to update together.
        /// </summary>
        OperationResult UpdateResource(Language language, LocaleStringResource stringResource);
    }
}
