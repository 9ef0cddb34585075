/*
 * Declares one search operation that maps a repository filter to a search result.
 */
using QuaroRo.Plugins.ResourceTranslator.Models;

namespace QuaroRo.Plugins.ResourceTranslator.Interfaces
{
    public interface IResourceTranslatorRepository
    {
        SearchResult Search(RepositorySearchFilter filter);
    }
}
