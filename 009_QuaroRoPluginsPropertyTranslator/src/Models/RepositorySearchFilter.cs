/*
 * Plain settable data for a repository search: paging, a source and a destination language each
 * with its own value filter, two flags and a result order.
 */
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.PropertyTranslator.Models
{
    public class RepositorySearchFilter
    {
        /// <summary>
        /// StartAt and Take are 0 until set, and the flags start false.
        /// </summary>
        public int StartAt { get; set; }

        public int Take { get; set; }

        public Language SourceLanguage { get; set; }

        public ValueSearchFilter SourceFilter { get; set; }

        public Language DestinationLanguage { get; set; }

        public ValueSearchFilter DestinationFilter { get; set; }

        public bool OnlySameValues { get; set; }

        public bool IsLicensed { get; set; }

        public ResultOrder Order { get; set; }
    }
}
