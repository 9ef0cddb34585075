// Stand-in for the host (Nop.*): measure settings (stored in the Setting table).
using Nop.Core.Configuration;

namespace Nop.Core.Domain.Directory
{
    /// <summary>
    /// Measure settings
    /// </summary>
    public class MeasureSettings : ISettings
    {
        /// <summary>
        /// Gets or sets the base weight identifier
        /// </summary>
        public int BaseWeightId { get; set; }
    }
}
