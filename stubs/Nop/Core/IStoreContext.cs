// Stand-in for the host (Nop.*): the store of the current request.
using Nop.Core.Domain.Stores;

namespace Nop.Core
{
    /// <summary>
    /// Store context
    /// </summary>
    public interface IStoreContext
    {
        /// <summary>
        /// Gets the current store
        /// </summary>
        Store CurrentStore { get; }

        /// <summary>
        /// Gets the store whose settings the admin area edits (0: all stores)
        /// </summary>
        int ActiveStoreScopeConfiguration { get; }
    }
}
