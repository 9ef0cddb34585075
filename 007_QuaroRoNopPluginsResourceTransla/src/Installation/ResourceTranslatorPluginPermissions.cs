/*
 * Defines the permission record for accessing the translator plugin and hands it to the shared
 * permissions base as the plugin's access permission.
 */
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Core.Services;
using Nop.Core.Domain.Security;

namespace QuaroRo.Nop.Plugins.ResourceTranslator.Installation
{
    public class ResourceTranslatorPluginPermissions : QuaroRoPluginPermissions
    {
        /// <summary>
        /// Static, so every instance returns this same record object.
        /// </summary>
        public static readonly PermissionRecord AccessTranslationPlugin = new PermissionRecord {Name = "QuaroRo.Nop.Plugin.ResourceTranslator: Access the plugin.", SystemName = "QuaroRoNopResourceTranslatorAccessPlugin"};

        public override PermissionRecord PluginAccessPermission => AccessTranslationPlugin;
    }
}
