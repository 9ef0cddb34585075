/*
 * Mutable holder of a plugin name, with a parameterless constructor.
 */
namespace QuaroRo.Plugins.Core.Licensing.Models
{
    public class PluginDefinition
    {
        public PluginDefinition()
        {

        }

        public string PluginName { get; set; }
    }
}
