// Stand-in for the host (Nop.*): a kind of customer activity that can be logged (table ActivityLogType).
namespace Nop.Core.Domain.Logging
{
    /// <summary>
    /// Represents an activity log type record
    /// </summary>
    public partial class ActivityLogType : BaseEntity
    {
        public string SystemKeyword { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether activities of this type are written
        /// </summary>
        public bool Enabled { get; set; }
    }
}
