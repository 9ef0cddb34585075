// Stand-in for the host (Nop.*): checks and installs permissions.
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
        /// Install permissions (and grant the default ones)
        /// </summary>
        void InstallPermissions(IPermissionProvider permissionProvider);

        /// <summary>
        /// Uninstall permissions (with their grants)
        /// </summary>
        void UninstallPermissions(IPermissionProvider permissionProvider);
    }
}
