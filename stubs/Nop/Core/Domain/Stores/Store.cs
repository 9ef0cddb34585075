// Stand-in for the host (Nop.*): a store (table Store).
namespace Nop.Core.Domain.Stores
{
    /// <summary>
    /// Represents a store
    /// </summary>
    public partial class Store : BaseEntity
    {
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the store URL, e.g. "http://127.0.0.1:5000/"
        /// </summary>
        public string Url { get; set; }

        public int DisplayOrder { get; set; }
    }
}
