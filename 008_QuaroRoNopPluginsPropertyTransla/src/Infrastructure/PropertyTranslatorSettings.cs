/*
 * Holds the plugin's two stored settings: a regular-expression pattern string and a switch-button
 * flag.
 */
using Nop.Core.Configuration;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.Infrastructure
{
    /// <summary>
	/// Класс настроек плагина
	/// </summary>
	public class PropertyTranslatorSettings: ISettings
    {
        /// <summary>
        /// Settings classes loaded through nopCommerce's setting service need a public
        /// parameterless constructor.
        /// </summary>
        public PropertyTranslatorSettings() { }
        public string IsRichTextRegex { get; set; }
		public bool ShowSwitchButton { get; set; }
	}
}
