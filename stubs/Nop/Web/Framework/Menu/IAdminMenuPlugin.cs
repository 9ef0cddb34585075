// Stand-in for the host (Nop.*): a plugin that adds nodes to the admin menu.
using Nop.Services.Plugins;

namespace Nop.Web.Framework.Menu
{
    /// <summary>
    /// Admin menu plugin
    /// </summary>
    public interface IAdminMenuPlugin : IPlugin
    {
        /// <summary>
        /// Manage sitemap. You can use "SystemName" of menu items to manage existing sitemap or add a new menu item.
        /// </summary>
        void ManageSiteMap(SiteMapNode rootNode);
    }
}
