// Stand-in for the host (Nop.*): the version of the host the plugins are built against.
namespace Nop.Web.Framework
{
    /// <summary>
    /// Represents the version of the host
    /// </summary>
    public static class NopVersion
    {
        /// <summary>
        /// Gets or sets the store version
        /// </summary>
        public const string CURRENT_VERSION = "4.20";
    }
}
