/*
 * Plain data holder naming one entity by its identity, a group and a name.
 */
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.PropertyTranslator.Models
{
    public class EntityProperties
    {
        public Identity EntityId { get; set; }

        public string Group { get; set; }

        public string Name { get; set; }
    }
}
