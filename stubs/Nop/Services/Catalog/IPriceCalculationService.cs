// Stand-in for the host (Nop.*): prices of cart items.
using Nop.Core.Domain.Orders;

namespace Nop.Services.Catalog
{
    /// <summary>
    /// Price calculation service
    /// </summary>
    public partial interface IPriceCalculationService
    {
        /// <summary>
        /// Gets the shopping cart item sub total (product price times quantity; there are no discounts here)
        /// </summary>
        decimal GetSubTotal(ShoppingCartItem shoppingCartItem, bool includeDiscounts = true);
    }
}
