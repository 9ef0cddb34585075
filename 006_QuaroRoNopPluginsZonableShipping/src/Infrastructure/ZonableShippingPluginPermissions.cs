using QuaroRo.Nop.Core.Infrastructure;
using Nop.Core.Domain.Security;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure
{
    /// <summary>
    /// Represents plugin  permissions
    /// </summary>
    public class ZonableShippingPluginPermissions : QuaroRoPluginPermissions
    {
        /// <summary>
        /// Gets a access permission
        /// </summary>
        public static readonly PermissionRecord AccessZonableShippingPlugin = new PermissionRecord
        {
            Name = "Access for zonable shipping plugin.",
            SystemName = "AccessZonableShippingPlugin",
            Category = "ZonableShipping"
        };

        public ZonableShippingPluginPermissions()
        {

        }

        /// <summary>
        /// Gets a access permission
        /// </summary>
        public override PermissionRecord PluginAccessPermission => AccessZonableShippingPlugin;
    }
}
