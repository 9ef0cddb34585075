// Stand-in for the host (Nop.*): a localized string resource of one language (table LocaleStringResource).
namespace Nop.Core.Domain.Localization
{
    /// <summary>
    /// Represents a locale string resource
    /// </summary>
    public partial class LocaleStringResource : BaseEntity
    {
        public int LanguageId { get; set; }

        public string ResourceName { get; set; }

        public string ResourceValue { get; set; }

        public virtual Language Language { get; set; }
    }
}
