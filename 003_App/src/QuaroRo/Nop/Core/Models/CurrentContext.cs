using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Nop.Core.Models
{
    /// <summary>
    /// Represents the current user and domain
    /// </summary>
    public class CurrentContext : ICurrentContext
    {
        /// <summary>
        /// Gets or sets the username
        /// </summary>
        public string CurrentUser { get; set; }

        /// <summary>
        /// Gets or sets the domain name
        /// </summary>
        public string CurrentDomain { get; set; }

        /// <summary>
        /// Gets or sets the store of the request
        /// </summary>
        public Identity StoreId { get; set; }
    }
}
