/*
 * Shape of a translatable string: its identity, its language identity and text.
 */
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.PropertyTranslator.Models
{
    public interface IStringPropertyResource
    {
        Identity Id { get; set; }

        Identity LanguageId { get; set; }

        string Value { get; set; }
    }
}
