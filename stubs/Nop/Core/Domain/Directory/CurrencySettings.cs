// Stand-in for the host (Nop.*): currency settings (stored in the Setting table).
using Nop.Core.Configuration;

namespace Nop.Core.Domain.Directory
{
    /// <summary>
    /// Currency settings
    /// </summary>
    public class CurrencySettings : ISettings
    {
        /// <summary>
        /// Gets or sets the primary store currency identifier
        /// </summary>
        public int PrimaryStoreCurrencyId { get; set; }
    }
}
