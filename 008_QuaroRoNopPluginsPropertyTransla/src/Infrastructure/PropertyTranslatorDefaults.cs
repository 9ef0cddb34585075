using Nop.Web.Framework;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.Infrastructure
{
    /// <summary>
    /// Where the plugin's page lives: the admin area and the translator's start page.
    /// </summary>
    public static class PropertyTranslatorDefaults
    {
        /// <summary>
        /// Area of the plugin's pages.
        /// </summary>
        public const string PluginPlatform = AreaNames.Admin;

        /// <summary>
        /// URL of the translator's start page.
        /// </summary>
        public const string PluginUrl = "Admin/PropertyTranslator/Index";
    }
}
