// Stand-in for the host (Nop.*): catalog settings (stored in the Setting table).
using Nop.Core.Configuration;

namespace Nop.Core.Domain.Catalog
{
    /// <summary>
    /// Catalog settings
    /// </summary>
    public class CatalogSettings : ISettings
    {
        /// <summary>
        /// Gets or sets a value indicating whether to ignore "limit per store" rules
        /// </summary>
        public bool IgnoreStoreLimitations { get; set; }
    }
}
