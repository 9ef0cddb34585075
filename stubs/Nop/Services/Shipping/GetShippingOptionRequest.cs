// Stand-in for the host (Nop.*): the cart and address a shipping method computes options for.
using System.Collections.Generic;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Orders;

namespace Nop.Services.Shipping
{
    /// <summary>
    /// Represents a request for getting shipping rate options
    /// </summary>
    public partial class GetShippingOptionRequest
    {
        public GetShippingOptionRequest()
        {
            Items = new List<PackageItem>();
        }

        /// <summary>
        /// Gets or sets a customer
        /// </summary>
        public virtual Customer Customer { get; set; }

        /// <summary>
        /// Gets or sets a shopping cart items
        /// </summary>
        public IList<PackageItem> Items { get; set; }

        /// <summary>
        /// Gets or sets a shipping address (where we ship to)
        /// </summary>
        public Address ShippingAddress { get; set; }

        /// <summary>
        /// Gets or sets a store identifier
        /// </summary>
        public int StoreId { get; set; }

        #region Nested classes

        /// <summary>
        /// Package item
        /// </summary>
        public class PackageItem
        {
            public PackageItem(ShoppingCartItem sci, int? qty = null)
            {
                ShoppingCartItem = sci;
                OverriddenQuantity = qty;
            }

            /// <summary>
            /// Shopping cart item
            /// </summary>
            public ShoppingCartItem ShoppingCartItem { get; set; }

            /// <summary>
            /// Overridden quantity
            /// </summary>
            public int? OverriddenQuantity { get; set; }

            /// <summary>
            /// Get quantity
            /// </summary>
            public int GetQuantity()
            {
                return OverriddenQuantity ?? ShoppingCartItem.Quantity;
            }
        }

        #endregion
    }
}
