/*
 * Provides a base for a plugin's permission provider that exposes a single access permission,
 * supplied by the subclass, and grants it by default to the Administrators customer role. The
 * static helper builds such a record so that the permissions share one category and naming
 * pattern.
 */
using System.Collections.Generic;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Security;
using Nop.Services.Security;

namespace QuaroRo.Nop.Core.Infrastructure
{
    public abstract class QuaroRoPluginPermissions : IPermissionProvider
    {
        /// <summary>
        /// Name joins the shared admin-access label and subTitle with " - ", Category is that same
        /// label, and SystemName is passed through unchanged.
        /// </summary>
        protected static PermissionRecord CreateAdminAccessPermission(string subTitle, string subSystemName)
        {
            var permission = new PermissionRecord();
            permission.Name = $"{PluginResources.Grid__Permission__Admin_Access} - {subTitle}";
            permission.SystemName = subSystemName;
            permission.Category = PluginResources.Grid__Permission__Admin_Access;
            return permission;
        }

        public abstract PermissionRecord PluginAccessPermission { get; }

        public virtual IEnumerable<PermissionRecord> GetPermissions()
        {
            yield return PluginAccessPermission;
        }

        /// <summary>
        /// Only the Administrators role receives the record, and it is the same record that
        /// GetPermissions yields.
        /// </summary>
        public virtual IEnumerable<DefaultPermissionRecord> GetDefaultPermissions()
        {
            return new[]
            {
                new DefaultPermissionRecord()
                {
                    CustomerRoleSystemName = SystemCustomerRoleNames.Administrators,
                    PermissionRecords = new[]
                    {
                        PluginAccessPermission
                    }
                }
            };
        }
    }
}
