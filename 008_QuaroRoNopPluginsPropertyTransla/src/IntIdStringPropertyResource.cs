/*
 * Holds one localized property for translation with integer ids and parses them from the
 * Identity-typed StringPropertyResource. Each Identity's GetId text goes through int.Parse.
 */
using QuaroRo.Plugins.Core.Models;
using Nop.Core.Domain.Localization;
using System.Xml.Serialization;

namespace QuaroRo.Nop.Plugins.PropertyTranslator {
    public class IntIdStringPropertyResource {
        public IntIdStringPropertyResource() {
        }

        /// <summary>
        /// Sets only the source LocalizedProperty, so all other properties keep their defaults.
        /// </summary>
        internal IntIdStringPropertyResource(LocalizedProperty sourceLocalizedProperty) {
            NopSourceLocalizedProperty = sourceLocalizedProperty;
        }

        public IntIdStringPropertyResource(StringPropertyResource resource) {
            // int.Parse throws FormatException when the GetId text is not an integer.
            this.Id  = int.Parse(resource.Id.GetId());
            // A null EntityId becomes 0, which is no entity.
            this.EntityId = int.Parse(resource.EntityId?.ToString() ?? "0");
            this.Group = resource.Group;
            this.PropertyName = resource.PropertyName;
            this.Value = resource.Value;
            this.DestinationResourceValue = resource.DestinationResourceValue;
            this.LanguageId = int.Parse(resource.LanguageId.GetId());
        }
        public int Id { get; set; }

        public int EntityId { get; set; }

        public string Group { get; set; }

        public string PropertyName { get; set; }

        public string Value { get; set; }

        public string DestinationResourceValue { get; set; }

        public int LanguageId { get; set; }

        /// <summary>
        /// Kept out of XML serialization, so it is absent after a round trip.
        /// </summary>
        [XmlIgnore]
        internal LocalizedProperty NopSourceLocalizedProperty { get; }
    }
}
