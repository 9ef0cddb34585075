/*
 * Derives a hint resource name from a given resource name string.
 */
namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
    public interface IResourceService
    {
        string CreateHintResourceName(string resourceName);
    }
}
