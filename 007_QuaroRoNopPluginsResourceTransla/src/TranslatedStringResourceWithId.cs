/*
 * Adds an integer Id to the inherited translated string resource.
 */
using QuaroRo.Plugins.ResourceTranslator.Models;


namespace QuaroRo.Nop.Plugins.ResourceTranslator
{
    public class TranslatedStringResourceWithId : TranslatedStringResource
    {
        public int Id { get; set; }
    }
}
