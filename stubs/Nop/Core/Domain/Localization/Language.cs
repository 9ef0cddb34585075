// Stand-in for the host (Nop.*): a language of the shop (table Language).
namespace Nop.Core.Domain.Localization
{
    /// <summary>
    /// Represents a language
    /// </summary>
    public partial class Language : BaseEntity
    {
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the language culture, e.g. "en-US"
        /// </summary>
        public string LanguageCulture { get; set; }

        /// <summary>
        /// Gets or sets the unique SEO code, e.g. "en"
        /// </summary>
        public string UniqueSeoCode { get; set; }

        public bool Published { get; set; }

        public int DisplayOrder { get; set; }
    }
}
