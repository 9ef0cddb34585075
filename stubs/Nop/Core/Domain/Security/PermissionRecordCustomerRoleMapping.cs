// Stand-in for the host (Nop.*): grants a permission to a customer role (table PermissionRecordCustomerRoleMapping).
using Nop.Core.Domain.Customers;

namespace Nop.Core.Domain.Security
{
    /// <summary>
    /// Represents a permission record-customer role mapping
    /// </summary>
    public partial class PermissionRecordCustomerRoleMapping : BaseEntity
    {
        public int PermissionRecordId { get; set; }

        public int CustomerRoleId { get; set; }

        public virtual PermissionRecord PermissionRecord { get; set; }

        public virtual CustomerRole CustomerRole { get; set; }
    }
}
