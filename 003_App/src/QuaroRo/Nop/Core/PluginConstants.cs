using Nop.Web.Framework;

namespace QuaroRo.Nop.Core
{
    /// <summary>
    /// The admin area and the view locations the plugins' views are found in ({0} is the view,
    /// {1} the controller name).
    /// </summary>
    public static class PluginConstants
    {
        public const string ADMIN_AREA = AreaNames.Admin;

        /// <summary>
        /// Views of a plugin controller in the admin area.
        /// </summary>
        public const string NopAdminTemplateLocation = "/Areas/Admin/Views/{1}/{0}.cshtml";

        /// <summary>
        /// Views of a plugin controller.
        /// </summary>
        public const string CputpTemplateLocation = "/Views/{1}/{0}.cshtml";

        /// <summary>
        /// Views the plugins share.
        /// </summary>
        public const string CoreTemplateLocation = "/Views/Shared/{0}.cshtml";
    }
}
