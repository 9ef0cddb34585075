namespace QuaroRo.Plugins.Core.Models
{
    /// <summary>
    /// User, domain and store of the current request.
    /// </summary>
    public interface ICurrentContext
    {
        string CurrentUser { get; }

        string CurrentDomain { get; }

        /// <summary>
        /// The store the request is served for.
        /// </summary>
        Identity StoreId { get; }
    }
}
