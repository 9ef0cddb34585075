// Stand-in for the host (Nop.*): shipping helpers for a cart.
namespace Nop.Services.Shipping
{
    /// <summary>
    /// Shipping service interface
    /// </summary>
    public partial interface IShippingService
    {
        /// <summary>
        /// Gets the total weight of the request's items (product weight times quantity, base weight unit)
        /// </summary>
        /// <param name="request">Request</param>
        /// <param name="includeCheckoutAttributes">Kept for the callers (there are no checkout attributes here)</param>
        /// <param name="ignoreFreeShippedItems">Whether to leave out items with free shipping</param>
        decimal GetTotalWeight(GetShippingOptionRequest request, bool includeCheckoutAttributes = true, bool ignoreFreeShippedItems = false);
    }
}
