// Stand-in for the host (Nop.*): helpers over the current HTTP request.
namespace Nop.Core
{
    /// <summary>
    /// Represents a web helper
    /// </summary>
    public interface IWebHelper
    {
        /// <summary>
        /// Gets the store location (scheme, host and path base, ending with "/")
        /// </summary>
        /// <param name="useSsl">Whether to get an SSL secured URL; null to use the request's scheme</param>
        string GetStoreLocation(bool? useSsl = null);
    }
}
