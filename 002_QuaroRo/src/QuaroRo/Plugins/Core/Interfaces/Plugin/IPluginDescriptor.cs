/*
 * Extends the base plugin descriptor with a read-only ProductKey string.
 */
namespace QuaroRo.Plugins.Core.Interfaces.Plugin
{
    public interface IPluginDescriptor : IBasePluginDescriptor
    {
        string ProductKey { get; }
    }
}
