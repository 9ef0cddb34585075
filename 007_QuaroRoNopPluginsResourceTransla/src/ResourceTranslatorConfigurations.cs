using Nop.Core.Configuration;

namespace QuaroRo.Nop.Plugins.ResourceTranslator
{
    /// <summary>
    /// Represents the plugin configuration settings.
    /// </summary>
    public class ResourceTranslatorConfigurations : ISettings
    {
        /// <summary>
        /// Gets or sets a value indiciating if activity should be logged.
        /// </summary>
        public bool EnableActivityLog { get; set; }
    }
}
