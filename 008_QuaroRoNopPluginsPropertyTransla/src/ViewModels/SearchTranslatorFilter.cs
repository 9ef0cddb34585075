using System.Collections.Generic;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.ViewModels
{
    /// <summary>
    /// Grid request posted as JSON: the two languages and the primary filter, plus paging, sorting
    /// and the column filters.
    /// </summary>
    public class SearchTranslatorFilter
    {
        public int DefaultLanguageId { get; set; }

        public int AnyLanguageId { get; set; }

        public ShowMatchCondition DefaultMatch { get; set; }

        public int Skip { get; set; }

        public int Take { get; set; }

        public IEnumerable<Sort> Sorts { get; set; }

        public Filter Filter { get; set; }
    }

    public class Sort
    {
        public string Field { get; set; }

        public string Dir { get; set; }
    }

    /// <summary>
    /// Filters nest: one either tests a field with an operator and value, or groups child filters
    /// under Filters.
    /// </summary>
    public class Filter
    {
        public string Field { get; set; }

        public string Operator { get; set; }

        public string Value { get; set; }

        public IEnumerable<Filter> Filters { get; set; }
    }
}
