/*
 * Defines the single access permission record that the core plugin installs and checks.
 */
using QuaroRo.Nop.Core.Infrastructure;
using Nop.Core.Domain.Security;

namespace QuaroRo.Nop.Plugins.Core.Installation
{
    public class CorePluginPermissions : QuaroRoPluginPermissions
    {
        /// <summary>
        /// Static, so every instance returns the same record object.
        /// </summary>
        public static readonly PermissionRecord AccessTranslationPlugin = new PermissionRecord
        {
            Name = "Access translation plugin",
            SystemName = "AccessTranslationPlugin"
        };

        public CorePluginPermissions()
        {
        }

        public override PermissionRecord PluginAccessPermission => AccessTranslationPlugin;
    }
}
