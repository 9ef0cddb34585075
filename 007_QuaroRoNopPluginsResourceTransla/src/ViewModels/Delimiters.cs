/*
 * Lists three delimiter choices; CurrentCulture, Comma and Semicolon have implicit values 0, 1 and
 * 2.
 */
namespace QuaroRo.Nop.Plugins.ResourceTranslator.ViewModels
{
    public enum Delimiters
    {
        CurrentCulture,
        Comma,
        Semicolon        
    }
}
