// Stand-in for the host (Nop.*): a customer role (table CustomerRole).
namespace Nop.Core.Domain.Customers
{
    /// <summary>
    /// Represents a customer role
    /// </summary>
    public partial class CustomerRole : BaseEntity
    {
        public string Name { get; set; }

        public bool Active { get; set; }

        public bool IsSystemRole { get; set; }

        /// <summary>
        /// Gets or sets the system name (see SystemCustomerRoleNames)
        /// </summary>
        public string SystemName { get; set; }
    }
}
