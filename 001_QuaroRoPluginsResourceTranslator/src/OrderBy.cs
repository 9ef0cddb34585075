/*
 * Lists sort keys for ordering results, starting with Default.
 */
namespace QuaroRo.Plugins.ResourceTranslator
{
    public enum OrderBy
    {
        Default,
        Name,
        Value,
        DestinationValue
    }
}
