// Stand-in for the host (Nop.*): localization settings (stored in the Setting table).
using Nop.Core.Configuration;

namespace Nop.Core.Domain.Localization
{
    /// <summary>
    /// Localization settings
    /// </summary>
    public class LocalizationSettings : ISettings
    {
        /// <summary>
        /// Gets or sets the language of the admin area when the customer has chosen none
        /// </summary>
        public int DefaultAdminLanguageId { get; set; }
    }
}
