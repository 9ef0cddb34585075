using Nop.Core.Configuration;

namespace QuaroRo.Nop.Plugins.PropertyTranslator
{
    /// <summary>
    /// Represents an configurations class for an quaroro property translator plugin
    /// </summary>
    public class PropertyTranslatorConfigurations : ISettings
    {
        /// <summary>
        /// Gets or sets an value indicating whether activity log is enabled
        /// </summary>
        public bool EnableActivityLog { get; set; }
    }
}
