/*
 * View model for plugin configuration: an activity log switch plus plugin and platform version
 * text.
 */
using QuaroRo.Nop.Core.ViewModels;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.ViewModels {
    public class ConfigurationViewModel: QuaroRoViewModel {
        public bool EnableActivityLog { get; set; }

        public string PluginVersion { get; set; }

        public string PlatformVersion { get; set; }
    }
}
