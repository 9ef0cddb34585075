// Stand-in for the host program: builds the admin menu, letting every installed IAdminMenuPlugin add its nodes.
using System.Collections.Generic;
using Microsoft.AspNetCore.Routing;
using Nop.Services.Localization;
using Nop.Services.Plugins;
using Nop.Web.Framework;
using Nop.Web.Framework.Menu;

namespace Nop.Web
{
    /// <summary>
    /// The admin menu
    /// </summary>
    public class AdminMenu
    {
        private readonly ILocalizationService _localizationService;
        private readonly IPluginService _pluginService;

        public AdminMenu(ILocalizationService localizationService, IPluginService pluginService)
        {
            _localizationService = localizationService;
            _pluginService = pluginService;
        }

        /// <summary>
        /// Gets the errors of the plugins that could not add their menu
        /// </summary>
        public IList<string> Errors { get; } = new List<string>();

        /// <summary>
        /// Builds the root node: the host's nodes, then those the installed plugins add
        /// </summary>
        public SiteMapNode Build()
        {
            var root = new SiteMapNode { SystemName = "Home", Visible = true };
            var configuration = new SiteMapNode { SystemName = "Configuration", Title = _localizationService.GetResource("Admin.Configuration"), Visible = true };
            configuration.ChildNodes.Add(CreateNode("Local plugins", "Admin.Configuration.Plugins", "Plugin", "List"));
            root.ChildNodes.Add(configuration);
            root.ChildNodes.Add(CreateNode("Shipping estimate", "Admin.Shipping.Estimate", "Shipping", "Estimate"));

            foreach (var descriptor in _pluginService.GetPluginDescriptors<IAdminMenuPlugin>())
            {
                try
                {
                    _pluginService.GetPluginInstance<IAdminMenuPlugin>(descriptor).ManageSiteMap(root);
                }
                catch (System.Exception exception)
                {
                    Errors.Add($"{descriptor.FriendlyName}: {PluginLoader.FormatError(exception)}");
                }
            }

            return root;
        }

        private SiteMapNode CreateNode(string systemName, string titleResource, string controllerName, string actionName)
        {
            return new SiteMapNode
            {
                SystemName = systemName,
                Title = _localizationService.GetResource(titleResource),
                ControllerName = controllerName,
                ActionName = actionName,
                RouteValues = new RouteValueDictionary { { "area", AreaNames.Admin } },
                Visible = true
            };
        }
    }
}
