// Stand-in for the host (Nop.*): IPriceCalculationService from the product price.
using System;
using Nop.Core.Data;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Orders;

namespace Nop.Services.Catalog
{
    /// <summary>
    /// Price calculation service
    /// </summary>
    public partial class PriceCalculationService : IPriceCalculationService
    {
        private readonly IRepository<Product> _productRepository;

        public PriceCalculationService(IRepository<Product> productRepository)
        {
            _productRepository = productRepository;
        }

        public virtual decimal GetSubTotal(ShoppingCartItem shoppingCartItem, bool includeDiscounts = true)
        {
            if (shoppingCartItem == null)
                throw new ArgumentNullException(nameof(shoppingCartItem));

            var product = shoppingCartItem.Product ?? _productRepository.GetById(shoppingCartItem.ProductId);
            return product.Price * shoppingCartItem.Quantity;
        }
    }
}
