/*
 * Four filter choices, implicitly numbered 0 to 3 in declaration order, so reordering them changes
 * their numeric values.
 */
namespace QuaroRo.Nop.Plugins.ResourceTranslator.ViewModels
{
    public enum ShowMatchCondition
    {
        FirstResourceNotTranslated,
        SecondResourceNotTranslated,
        Same,
        All
    }
}
