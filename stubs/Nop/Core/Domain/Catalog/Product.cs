// Stand-in for the host (Nop.*): a product (table Product).
using System.Collections.Generic;

namespace Nop.Core.Domain.Catalog
{
    /// <summary>
    /// Represents a product
    /// </summary>
    public partial class Product : BaseEntity
    {
        private ICollection<ProductCategory> _productCategories;
        private ICollection<ProductManufacturer> _productManufacturers;

        public string Name { get; set; }

        public string Sku { get; set; }

        public decimal Price { get; set; }

        /// <summary>
        /// Gets or sets the weight in the base weight unit
        /// </summary>
        public decimal Weight { get; set; }

        public bool IsShipEnabled { get; set; }

        public bool IsFreeShipping { get; set; }

        public bool Published { get; set; }

        public bool Deleted { get; set; }

        public virtual ICollection<ProductCategory> ProductCategories
        {
            get => _productCategories ?? (_productCategories = new List<ProductCategory>());
            protected set => _productCategories = value;
        }

        public virtual ICollection<ProductManufacturer> ProductManufacturers
        {
            get => _productManufacturers ?? (_productManufacturers = new List<ProductManufacturer>());
            protected set => _productManufacturers = value;
        }
    }
}
