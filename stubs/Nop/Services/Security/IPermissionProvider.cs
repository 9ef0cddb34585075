// Stand-in for the host (Nop.*): a set of permissions a plugin installs, with the roles that get them.
using System.Collections.Generic;
using Nop.Core.Domain.Security;

namespace Nop.Services.Security
{
    /// <summary>
    /// Interface for permission provider
    /// </summary>
    public interface IPermissionProvider
    {
        IEnumerable<PermissionRecord> GetPermissions();

        /// <summary>
        /// Get default permissions (granted to a role on install)
        /// </summary>
        IEnumerable<DefaultPermissionRecord> GetDefaultPermissions();
    }
}
