/*
 * Bundles one entity's properties with the list of locale texts for it.
 */
using System.Collections.Generic;

namespace QuaroRo.Plugins.PropertyTranslator.Models
{
    public class UpdateLocales
    {
        public EntityProperties EntityProperties { get; set; }

        /// <summary>
        /// Starts as an empty list, so callers can add entries without creating it first.
        /// </summary>
        public List<LocaleResource> Locales { get; set; } = new List<LocaleResource>();
    }
}
