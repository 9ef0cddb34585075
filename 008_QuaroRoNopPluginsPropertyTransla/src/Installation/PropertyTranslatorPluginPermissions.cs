using QuaroRo.Nop.Core.Infrastructure;
using Nop.Core.Domain.Security;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.Installation
{
    /// <summary>
    /// Describes custom permissions of translation plugin.
    /// </summary>
    public class PropertyTranslatorPluginPermissions : QuaroRoPluginPermissions
    {
        #region Permission instances

        /// <summary>
        /// Gets global instance of permission, that provides an access to the translation plugin.
        /// </summary>
        public static readonly PermissionRecord AccessTranslationPlugin =
            new PermissionRecord {Name = "Access the translation plugin", SystemName = "AccessTranslationPlugin"};

        #endregion Permission instances

        #region Properties

        /// <summary>
        /// Gets a permission that provides an access to the plugin.
        /// </summary>
        public override PermissionRecord PluginAccessPermission => AccessTranslationPlugin;

        #endregion Properties
    }
}
