/*
 * Read-only identifying strings for a plugin: platform name and version, plus system and product
 * names.
 */
namespace QuaroRo.Plugins.Core.Interfaces.Plugin
{
    public interface IBasePluginDescriptor
    {
        string PlatformName { get; }

        string PlatformVersion { get; }

        string SystemName { get; }

        string ProductName { get; }
    }
}
