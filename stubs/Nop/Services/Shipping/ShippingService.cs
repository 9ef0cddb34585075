// Stand-in for the host (Nop.*): IShippingService from the product weights.
using System;
using System.Linq;
using Nop.Core.Data;
using Nop.Core.Domain.Catalog;

namespace Nop.Services.Shipping
{
    /// <summary>
    /// Shipping service
    /// </summary>
    public partial class ShippingService : IShippingService
    {
        private readonly IRepository<Product> _productRepository;

        public ShippingService(IRepository<Product> productRepository)
        {
            _productRepository = productRepository;
        }

        /// <summary>
        /// This stub ignores includeCheckoutAttributes; nopCommerce adds the checkout attributes'
        /// weight when it is true.
        /// </summary>
        public virtual decimal GetTotalWeight(GetShippingOptionRequest request, bool includeCheckoutAttributes = true, bool ignoreFreeShippedItems = false)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            return request.Items.Sum(packageItem =>
            {
                var product = packageItem.ShoppingCartItem.Product ?? _productRepository.GetById(packageItem.ShoppingCartItem.ProductId);
                if (!product.IsShipEnabled || (ignoreFreeShippedItems && product.IsFreeShipping))
                    return 0;

                return product.Weight * packageItem.GetQuantity();
            });
        }
    }
}
