/*
 * Pairs a named resource's source-language value with its destination-language value, each
 * language identified by an integer id.
 */
namespace QuaroRo.Nop.Plugins.ResourceTranslator.ViewModels
{
    public class LocaleStringTranslatedResource
    {
        public int SourceLanguageId { get; set; }

        public string SourceValue { get; set; }

        public int DestinationLanguageId { get; set; }

        public string DestinationValue { get; set; }

        public string ResourceName { get; set; }
    }
}
