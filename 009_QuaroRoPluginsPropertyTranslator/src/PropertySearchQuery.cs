/*
 * Plain settable search input: two languages, a filter for each, a primary filter, paging and a
 * result order.
 */
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.PropertyTranslator
{
    public class PropertySearchQuery
    {
        public Language SourceLanguage { get; set; }

        public Language DestinationLanguage { get; set; }

        public SearchFilter SourceFilter { get; set; }

        public SearchFilter DestinationFilter { get; set; }

        public PrimaryFilter PrimaryFilter { get; set; }

        /// <summary>
        /// Get-only and created with the object, so callers change its fields rather than replace
        /// it.
        /// </summary>
        public ResultOrder ResultOrder { get; } = new ResultOrder();

        /// <summary>
        /// Both paging values are 0 until set.
        /// </summary>
        public int StartAt { get; set; } = 0;

        public int Count { get; set; } = 0;
    }
}
