/*
 * Holds one localized property for translation: its group, property name, source value and
 * translated value, with Identity-typed ids. It can be XML serialized, but the source
 * LocalizedProperty is left out.
 */
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.PropertyTranslator.Models;
using Nop.Core.Domain.Localization;
using System.Xml.Serialization;

namespace QuaroRo.Nop.Plugins.PropertyTranslator {
    public class StringPropertyResource: IStringPropertyResource {
        public StringPropertyResource() {
        }

        /// <summary>
        /// Sets only the source LocalizedProperty, so all other properties keep their defaults.
        /// </summary>
        internal StringPropertyResource(LocalizedProperty sourceLocalizedProperty) {
            NopSourceLocalizedProperty = sourceLocalizedProperty;
        }

        /// <summary>
        /// Copies each serializable property but not NopSourceLocalizedProperty, which stays null
        /// in the copy.
        /// </summary>
        public StringPropertyResource(StringPropertyResource resource) {
            this.Id= resource.Id;
            this.EntityId= resource.EntityId;
            this.Group= resource.Group;
            this.PropertyName= resource.PropertyName;
            this.Value= resource.Value;
            this.DestinationResourceValue= resource.DestinationResourceValue;
            this.LanguageId= resource.LanguageId;
        }

        public Identity Id { get; set; }

        public Identity EntityId { get; set; }

        public string Group { get; set; }

        public string PropertyName { get; set; }

        public string Value { get; set; }

        public string DestinationResourceValue { get; set; }

        public Identity LanguageId { get; set; }

        /// <summary>
        /// Get-only and ignored by XmlSerializer, so deserialized instances never have it.
        /// </summary>
        [XmlIgnore]
        internal LocalizedProperty NopSourceLocalizedProperty { get; }
    }
}
