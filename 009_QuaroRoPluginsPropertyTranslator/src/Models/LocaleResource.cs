/*
 * Pairs a piece of text with the identity of its language.
 */
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.PropertyTranslator.Models
{
    public class LocaleResource
    {
        public Identity LanguageId { get; set; }

        public string Text { get; set; }
    }
}
