/*
 * Holds an activity-log flag and plugin and platform version strings, on top of the shared view
 * model base.
 */
using QuaroRo.Nop.Core.ViewModels;

namespace QuaroRo.Nop.Plugins.ResourceTranslator.ViewModels
{
    public class ConfigurationViewModel : QuaroRoViewModel
    {
        public bool EnableActivityLog { get; set; }

        public string PluginVersion { get; set; }

        public string PlatformVersion { get; set; }
    }
}
