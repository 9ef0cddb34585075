/*
 * Holds one page of resources plus a separate total count; the constructor starts Resources empty
 * rather than null.
 */
using System.Collections.Generic;

namespace QuaroRo.Plugins.PropertyTranslator.Models
{
    public class SearchResult<T>
        where T : IStringPropertyResource
    {
        public SearchResult()
        {
            Resources = new List<T>();
        }

        public List<T> Resources { get; set; }

        public int TotalCount { get; set; }
    }
}
