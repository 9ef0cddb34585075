// Stand-in for the host (Nop.*): limits an entity to a store (table StoreMapping).
namespace Nop.Core.Domain.Stores
{
    /// <summary>
    /// Represents a store mapping record
    /// </summary>
    public partial class StoreMapping : BaseEntity
    {
        public int EntityId { get; set; }

        public string EntityName { get; set; }

        public int StoreId { get; set; }

        public virtual Store Store { get; set; }
    }
}
