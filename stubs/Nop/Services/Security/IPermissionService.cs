// Stand-in for the host (Nop.*): checks and installs permissions.
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Security;

namespace Nop.Services.Security
{
    /// <summary>
    /// Permission service interface
    /// </summary>
    public partial interface IPermissionService
    {
        /// <summary>
        /// Authorize the current customer
        /// </summary>
        bool Authorize(PermissionRecord permission);

        /// <summary>
        /// Authorize the current customer by the permission's system name
        /// </summary>
        bool Authorize(string permissionRecordSystemName);

        /// <summary>
        /// Authorize a customer: true when one of the customer's active roles is mapped to the permission
        /// </summary>
        bool Authorize(string permissionRecordSystemName, Customer customer);

        /// <summary>
        /// Install permissions (and grant the default ones)
        /// </summary>
        void InstallPermissions(IPermissionProvider permissionProvider);

        /// <summary>
        /// Uninstall permissions (with their grants)
        /// </summary>
        void UninstallPermissions(IPermissionProvider permissionProvider);
    }
}
