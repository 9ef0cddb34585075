// Stand-in for the host (Nop.*): names of the MVC areas.
namespace Nop.Web.Framework
{
    /// <summary>
    /// Represents default values related to areas
    /// </summary>
    public static class AreaNames
    {
        /// <summary>
        /// Gets the admin area name
        /// </summary>
        public const string Admin = "Admin";
    }
}
