/*
 * Wraps a list of string property resources of one constrained type T.
 */
using System.Collections.Generic;

namespace QuaroRo.Plugins.PropertyTranslator.Models
{
    public class PropertyTranslationsResult<T>
        where T : IStringPropertyResource
    {
        public List<T> Resources { get; set; }
    }
}
