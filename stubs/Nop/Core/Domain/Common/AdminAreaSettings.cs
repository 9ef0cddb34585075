// Stand-in for the host (Nop.*): admin area settings (stored in the Setting table).
using Nop.Core.Configuration;

namespace Nop.Core.Domain.Common
{
    /// <summary>
    /// Admin area settings
    /// </summary>
    public class AdminAreaSettings : ISettings
    {
        /// <summary>
        /// Gets or sets the default grid page size
        /// </summary>
        public int DefaultGridPageSize { get; set; }

        /// <summary>
        /// Gets or sets the grid page sizes, comma separated, e.g. "10, 15, 20, 50, 100"
        /// </summary>
        public string GridPageSizes { get; set; }
    }
}
