using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.ResourceTranslator.Models
{
    /// <summary>
    /// One row of the comparison: the resource name, its value in the source language and its value
    /// in the destination language.
    /// </summary>
    public class TranslatedStringResource
    {
        public TranslatedStringResource()
        {
        }

        /// <summary>
        /// A null argument leaves Name and Value null rather than throwing.
        /// DestinationResourceValue is never set by this constructor and must be filled in
        /// separately.
        /// </summary>
        public TranslatedStringResource(LocaleStringResource localeStringResource)
        {
            if (localeStringResource != null)
            {
                this.Name = localeStringResource.ResourceName;
                this.Value = localeStringResource.ResourceValue;
            }
        }

        /// <summary>
        /// Gets/Sets the resource name.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets/Sets the language resource value.
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// Gets/Sets the translation value.
        /// </summary>
        public string DestinationResourceValue { get; set; }
    }
}
