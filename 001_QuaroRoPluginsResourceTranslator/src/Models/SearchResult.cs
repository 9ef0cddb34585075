/*
 * Holds one page of translated resources with TotalCount; the constructor starts Resources as an
 * empty list instead of null.
 */
using System.Collections.Generic;

namespace QuaroRo.Plugins.ResourceTranslator.Models
{
    public class SearchResult
    {
        public SearchResult()
        {
            this.Resources = new List<TranslatedStringResource>();
        }

        public List<TranslatedStringResource> Resources { get; set; }

        public int TotalCount { get; set; }
    }
}
