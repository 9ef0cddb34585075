/*
 * Empty public class whose parameterless constructor does nothing; it holds no state.
 */
namespace QuaroRo.Plugins.ZonableShipping
{
    public class PluginResources
    {
        public PluginResources()
        {
        }
    }
}
