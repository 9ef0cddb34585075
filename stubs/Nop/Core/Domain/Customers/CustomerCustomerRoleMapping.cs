// Stand-in for the host (Nop.*): links a customer to a role (table CustomerCustomerRoleMapping).
namespace Nop.Core.Domain.Customers
{
    /// <summary>
    /// Represents a customer-customer role mapping
    /// </summary>
    public partial class CustomerCustomerRoleMapping : BaseEntity
    {
        public int CustomerId { get; set; }

        public int CustomerRoleId { get; set; }

        public virtual Customer Customer { get; set; }

        public virtual CustomerRole CustomerRole { get; set; }
    }
}
