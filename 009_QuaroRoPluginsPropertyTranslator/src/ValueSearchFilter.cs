/*
 * Wraps a SearchFilter alongside a ValueIsEmpty flag.
 */
namespace QuaroRo.Plugins.PropertyTranslator
{
    public class ValueSearchFilter
    {
        public SearchFilter Filter { get; set; }
        public bool ValueIsEmpty { get; set; }
    }
}
