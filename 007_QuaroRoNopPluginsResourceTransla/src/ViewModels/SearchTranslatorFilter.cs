/*
 * Holds the parameters of a translator search: a source and destination language id and a match
 * condition, plus paging, sorting and filtering fields. Their JSON names are set explicitly so
 * that Newtonsoft.Json maps lowercase keys such as "pageSize" onto them. A Filter can hold further
 * Filter objects in Filters, so filter conditions can nest as a tree.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace QuaroRo.Nop.Plugins.ResourceTranslator.ViewModels
{
    public class SearchTranslatorFilter
    {
        public SearchTranslatorFilter()
        {
        }

        public int SourceLanguageId { get; set; }

        public int DestinationLanguageId { get; set; }

        public ShowMatchCondition ShowMatchCondition { get; set; }

        [JsonProperty("skip")]
        public int Skip { get; set; }

        [JsonProperty("pageSize")]
        public int PageSize { get; set; }

        [JsonProperty("sort")]
        public IEnumerable<Sort> Sort { get; set; }

        [JsonProperty("filter")]
        public Filter Filter { get; set; }
    }

    public class Sort
    {
        public Sort()
        {
        }

        [JsonProperty("field")]
        public string Field { get; set; }

        [JsonProperty("dir")]
        public string Dir { get; set; }
    }

    public class Filter
    {
        public Filter()
        {
        }

        [JsonProperty("field")]
        public string Field { get; set; }

        [JsonProperty("operator")]
        public string Operator { get; set; }

        /// <summary>
        /// Typed as object, so the incoming JSON decides what this holds: for example a string, a
        /// long, or a JToken for an object or array.
        /// </summary>
        [JsonProperty("value")]
        public object Value { get; set; }

        [JsonProperty("filters")]
        public IEnumerable<Filter> Filters { get; set; }
    }
}
