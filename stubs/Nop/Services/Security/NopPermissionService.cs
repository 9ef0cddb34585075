// Stand-in for the host (Nop.*): IPermissionService over the PermissionRecord and role mapping tables (named apart from the adapter's PermissionService).
using System;
using System.Linq;
using Nop.Core;
using Nop.Core.Data;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Security;

namespace Nop.Services.Security
{
    /// <summary>
    /// Permission service
    /// </summary>
    public partial class NopPermissionService : IPermissionService
    {
        private readonly IRepository<PermissionRecord> _permissionRecordRepository;
        private readonly IRepository<PermissionRecordCustomerRoleMapping> _permissionRecordCustomerRoleMappingRepository;
        private readonly IRepository<CustomerRole> _customerRoleRepository;
        private readonly IWorkContext _workContext;

        public NopPermissionService(IRepository<PermissionRecord> permissionRecordRepository,
            IRepository<PermissionRecordCustomerRoleMapping> permissionRecordCustomerRoleMappingRepository,
            IRepository<CustomerRole> customerRoleRepository,
            IWorkContext workContext)
        {
            _permissionRecordRepository = permissionRecordRepository;
            _permissionRecordCustomerRoleMappingRepository = permissionRecordCustomerRoleMappingRepository;
            _customerRoleRepository = customerRoleRepository;
            _workContext = workContext;
        }

        protected virtual PermissionRecord GetPermissionRecordBySystemName(string systemName)
        {
            if (string.IsNullOrWhiteSpace(systemName))
                return null;

            return _permissionRecordRepository.Table.OrderBy(pr => pr.Id).FirstOrDefault(pr => pr.SystemName == systemName);
        }

        public virtual bool Authorize(PermissionRecord permission)
        {
            return permission != null && Authorize(permission.SystemName);
        }

        public virtual bool Authorize(string permissionRecordSystemName)
        {
            return Authorize(permissionRecordSystemName, _workContext.CurrentCustomer);
        }

        public virtual bool Authorize(string permissionRecordSystemName, Customer customer)
        {
            if (string.IsNullOrEmpty(permissionRecordSystemName) || customer == null)
                return false;

            var roleIds = customer.CustomerRoles.Where(role => role.Active).Select(role => role.Id).ToList();
            return _permissionRecordCustomerRoleMappingRepository.Table.Any(mapping =>
                mapping.PermissionRecord.SystemName == permissionRecordSystemName && roleIds.Contains(mapping.CustomerRoleId));
        }

        public virtual void InstallPermissions(IPermissionProvider permissionProvider)
        {
            if (permissionProvider == null)
                throw new ArgumentNullException(nameof(permissionProvider));

            var defaultPermissions = permissionProvider.GetDefaultPermissions().ToList();
            foreach (var permission in permissionProvider.GetPermissions())
            {
                // Installed once: a record with the same system name is left as it is
                if (GetPermissionRecordBySystemName(permission.SystemName) != null)
                    continue;

                var permissionRecord = new PermissionRecord
                {
                    Name = permission.Name,
                    SystemName = permission.SystemName,
                    Category = permission.Category
                };
                _permissionRecordRepository.Insert(permissionRecord);

                foreach (var defaultPermission in defaultPermissions)
                {
                    if (!defaultPermission.PermissionRecords.Any(p => p.SystemName == permission.SystemName))
                        continue;

                    var customerRole = _customerRoleRepository.Table.FirstOrDefault(role => role.SystemName == defaultPermission.CustomerRoleSystemName);
                    if (customerRole == null)
                    {
                        customerRole = new CustomerRole
                        {
                            Name = defaultPermission.CustomerRoleSystemName,
                            Active = true,
                            SystemName = defaultPermission.CustomerRoleSystemName
                        };
                        _customerRoleRepository.Insert(customerRole);
                    }

                    _permissionRecordCustomerRoleMappingRepository.Insert(new PermissionRecordCustomerRoleMapping
                    {
                        PermissionRecordId = permissionRecord.Id,
                        CustomerRoleId = customerRole.Id
                    });
                }
            }
        }

        public virtual void UninstallPermissions(IPermissionProvider permissionProvider)
        {
            if (permissionProvider == null)
                throw new ArgumentNullException(nameof(permissionProvider));

            foreach (var permission in permissionProvider.GetPermissions())
            {
                var permissionRecord = GetPermissionRecordBySystemName(permission.SystemName);
                if (permissionRecord == null)
                    continue;

                _permissionRecordCustomerRoleMappingRepository.Delete(permissionRecord.PermissionRecordCustomerRoleMappings.ToList());
                _permissionRecordRepository.Delete(permissionRecord);
            }
        }
    }
}
