using System.Collections.Generic;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.ViewModels
{
    /// <summary>
    /// One page of grid rows with the total count, or the message of a failed search.
    /// </summary>
    public class TranslatedResource
    {
        public string Message { get; set; }

        public List<LocaleStringTranslatedResource> Resources { get; set; } = new List<LocaleStringTranslatedResource>();

        public int Total { get; set; }
    }
}
