// Stand-in for the host (Nop.*): one stored setting value (table Setting).
namespace Nop.Core.Domain.Configuration
{
    /// <summary>
    /// Represents a setting
    /// </summary>
    public partial class Setting : BaseEntity
    {
        /// <summary>
        /// Gets or sets the key, e.g. "measuresettings.baseweightid"
        /// </summary>
        public string Name { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the store the value is for; 0 for all stores
        /// </summary>
        public int StoreId { get; set; }
    }
}
