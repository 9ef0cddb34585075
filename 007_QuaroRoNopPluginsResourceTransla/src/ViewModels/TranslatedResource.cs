/*
 * Wraps translated resource rows with a total count and an untyped errors object.
 */
using System.Collections.Generic;

namespace QuaroRo.Nop.Plugins.ResourceTranslator.ViewModels
{
    public class TranslatedResource
    {
        public TranslatedResource()
        {
            Data = new List<LocaleStringTranslatedResource>();
        }

        /// <summary>
        /// Only presizes capacity; the list starts empty, and a negative count throws.
        /// </summary>
        public TranslatedResource(int resourceCount)
        {
            Data = new List<LocaleStringTranslatedResource>(resourceCount);
        }

        public object Errors { get; set; }

        public int Total { get; set; }

        public List<LocaleStringTranslatedResource> Data { get; set; }
    }
}
