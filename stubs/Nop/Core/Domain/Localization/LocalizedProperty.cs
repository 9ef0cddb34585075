// Stand-in for the host (Nop.*): a localized value of an entity property (table LocalizedProperty).
namespace Nop.Core.Domain.Localization
{
    /// <summary>
    /// Represents a localized property
    /// </summary>
    public partial class LocalizedProperty : BaseEntity
    {
        /// <summary>
        /// Gets or sets the entity identifier
        /// </summary>
        public int EntityId { get; set; }

        public int LanguageId { get; set; }

        /// <summary>
        /// Gets or sets the locale key group, e.g. the entity type name
        /// </summary>
        public string LocaleKeyGroup { get; set; }

        /// <summary>
        /// Gets or sets the locale key, e.g. the property name
        /// </summary>
        public string LocaleKey { get; set; }

        public string LocaleValue { get; set; }

        public virtual Language Language { get; set; }
    }
}
