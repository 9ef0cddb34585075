/*
 * Forwards permission installation, removal and authorization checks unchanged to nopCommerce's
 * IPermissionService, so callers depend on QuaroRo's IPermissionService interface instead.
 */
using QuaroRo.Nop.Core.Interfaces;

namespace QuaroRo.Nop.Core.Services
{
    public class PermissionService : IPermissionService
    {
        private readonly global::Nop.Services.Security.IPermissionService _nopPermissionService;

        public PermissionService(global::Nop.Services.Security.IPermissionService nopPermissionService)
        {
            _nopPermissionService = nopPermissionService;
        }



        public void InstallPermissions(global::Nop.Services.Security.IPermissionProvider permissionProvider)
        {
            _nopPermissionService.InstallPermissions(permissionProvider);
        }



        public bool IsAuthorized(global::Nop.Core.Domain.Security.PermissionRecord permission)
        {
            // The result is nop's Authorize answer for this permission record alone, with no
            // customer passed in.
            return _nopPermissionService.Authorize(permission);
        }

        public void UninstallPermissions(global::Nop.Services.Security.IPermissionProvider permissionProvider)
        {
            _nopPermissionService.UninstallPermissions(permissionProvider);
        }
    }
}
