/*
 * Pairs the field to sort by with the sort direction.
 */
namespace QuaroRo.Plugins.PropertyTranslator
{
    public class ResultOrder
    {
        public OrderBy OrderBy { get; set; }

        public OrderDirection OrderDirection { get; set; }
    }
}
