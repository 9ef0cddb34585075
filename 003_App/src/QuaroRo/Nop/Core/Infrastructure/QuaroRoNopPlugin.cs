/*
 * Provides a base for admin plugins that wraps Nop's install and uninstall with the content file
 * steps. It also places the plugin's menu node in the admin site map. ManageSiteMap checks that
 * the plugin is available for the current store, asks the subclass for its node, and attaches it
 * under an "Add-ons" node. That node sits under "Configuration" when that node exists, otherwise
 * under the root.
 */
using QuaroRo.Nop.Core.Interfaces;
using Nop.Web.Framework.Menu;
using System.Linq;

namespace QuaroRo.Nop.Core.Infrastructure
{
	public abstract class QuaroRoNopPlugin : global::Nop.Services.Plugins.BasePlugin, IAdminMenuPlugin
	{
		private readonly ICoreServiceFactory _serviceFactory;

		protected QuaroRoNopPlugin(ICoreServiceFactory serviceFactory)
		{
			_serviceFactory = serviceFactory;
		}

		static string subMenuTitle = "Add-ons";
		protected ICoreServiceFactory ServiceFactory
		{
			get { return _serviceFactory; }
		}

		/// <summary>Install plugin</summary>
		public override void Install()
		{
			// The content file is installed before the Nop base install runs.
			ServiceFactory.ContentManagement.InstallFile();
			base.Install();
		}

		/// <summary>Uninstall plugin</summary>
		public override void Uninstall()
		{
			// The content file is removed before the Nop base uninstall runs.
			ServiceFactory.ContentManagement.UninstallFile();
			base.Uninstall();
		}

		public void ManageSiteMap(SiteMapNode rootNode)
		{
			if (!ServiceFactory.PluginService.IsPluginAvailable(ServiceFactory.StoreContext.CurrentStore))
			{
				return;
			}

			var menuItem = GetPluginMenu();
			// A subclass can return null to add no menu entry.
			if (menuItem == null)
			{
				return;
			}

			GetParentSiteMapNode(rootNode).ChildNodes.Add(menuItem);
		}

		public SiteMapNode GetParentSiteMapNode(SiteMapNode rootNode)
		{
			// Nodes are matched by SystemName with an ordinal comparison, so "configuration" in
			// other casing would not match.
			SiteMapNode pluginsMenuNode = FindChildMenu(rootNode, "Configuration");

			if(pluginsMenuNode != null)
			{
				// Reusing an existing "Add-ons" node lets several plugins share one submenu
				// instead of each adding its own.
				SiteMapNode menu = FindChildMenu(pluginsMenuNode, subMenuTitle);
				if(menu != null)
				{
					return menu;
				}

				menu = CreateSubMenu();
				pluginsMenuNode.ChildNodes.Add(menu);

				return menu;
			}

			SiteMapNode subMenu = FindChildMenu(rootNode, subMenuTitle);
			if(subMenu != null)
			{
				return subMenu;
			}

			subMenu = CreateSubMenu();
			rootNode.ChildNodes.Add(subMenu);

			return subMenu;
		}
		private SiteMapNode FindChildMenu(SiteMapNode root, string menuTitle)
		{
			return root.ChildNodes.FirstOrDefault(c => string.Equals(c.SystemName, menuTitle));
		}

		private SiteMapNode CreateSubMenu()
		{
			var subMenu = new SiteMapNode();
			subMenu.SystemName = subMenuTitle;
			// The submenu uses the Dashboard controller with no action name set.
			subMenu.ControllerName = "Dashboard";
			subMenu.Visible = true;

			return subMenu;
		}
		public abstract SiteMapNode GetPluginMenu();
	}
}
