// Stand-in for the host (Nop.*): a weight unit (table MeasureWeight).
namespace Nop.Core.Domain.Directory
{
    /// <summary>
    /// Represents a measure weight
    /// </summary>
    public partial class MeasureWeight : BaseEntity
    {
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the system keyword, e.g. "kg"
        /// </summary>
        public string SystemKeyword { get; set; }

        /// <summary>
        /// Gets or sets the ratio to the base weight
        /// </summary>
        public decimal Ratio { get; set; }

        public int DisplayOrder { get; set; }
    }
}
