/*
 * Lists the primary filter choices; All is set to zero and the rest follow as one to three.
 */
namespace QuaroRo.Plugins.ResourceTranslator
{
    public enum PrimaryFilter
    {
        All = 0,
        SecondResourceNotTranslated,
        FirstResourceNotTranslated,
        Same
    }
}
