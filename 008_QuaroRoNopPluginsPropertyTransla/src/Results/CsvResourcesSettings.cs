/*
 * Holds the search result and the two languages that the CSV resource export reads for its header
 * and rows.
 */
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.PropertyTranslator.Models;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.Results
{
    public class CsvResourcesSettings
    {
        /// <summary>
        /// The rows are read from this only while the file is written, so it must be set before
        /// then.
        /// </summary>
        public SearchResult<StringPropertyResource> Result { get; set; }
        public string ResourceNameLabel { get; set; }
        public Language FirstLanguage { get; set; }
        public Language SecondLanguage { get; set; }
    }
}
