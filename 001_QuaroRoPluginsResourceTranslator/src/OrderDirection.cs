/*
 * Lists ascending and descending directions; Asc, listed first, is the default zero value.
 */
namespace QuaroRo.Plugins.ResourceTranslator
{
    public enum OrderDirection
    {
        Asc,
        Desc
    }
}
