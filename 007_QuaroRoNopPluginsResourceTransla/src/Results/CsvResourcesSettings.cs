/*
 * Groups a search result with a resource-name label and two languages into one settings object.
 */
using QuaroRo.Plugins.ResourceTranslator.Models;
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Nop.Plugins.ResourceTranslator.Results
{
    public class CsvResourcesSettings
    {
        public SearchResult Result { get; set; }

        public string ResourceNameLabel { get; set; }

        public Language FirstLanguage { get; set; }

        public Language SecondLanguage { get; set; }
    }
}
