/*
 * Pairs a match operation with a string value.
 */
namespace QuaroRo.Plugins.PropertyTranslator
{
    public class SearchFilter
    {
        public MatchOperation Operation { get; set; }
        public string Value { get; set; }
    }
}
