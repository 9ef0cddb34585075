/*
 * Plain settable data naming an entity, a property and an object, with a source and a destination
 * language identity.
 */
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.PropertyTranslator.Models
{
    public class PropertyQuery
    {
        public Identity EntityId { get; set; }

        public string PropertyName { get; set; }

        public string ObjectName { get; set; }

        public Identity SourceLanguage { get; set; }

        public Identity DestinationLanguage { get; set; }
    }
}
