// Stand-in for the host (Nop.*): a plugin that renders widgets in widget zones.
using System.Collections.Generic;
using Nop.Services.Plugins;

namespace Nop.Services.Cms
{
    /// <summary>
    /// Provides an interface for creating widgets
    /// </summary>
    public partial interface IWidgetPlugin : IPlugin
    {
        /// <summary>
        /// Gets widget zones where this widget should be rendered
        /// </summary>
        IList<string> GetWidgetZones();

        /// <summary>
        /// Gets a name of a view component for displaying widget
        /// </summary>
        string GetWidgetViewComponentName(string widgetZone);
    }
}
