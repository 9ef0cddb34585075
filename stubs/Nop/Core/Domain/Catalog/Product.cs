// Stand-in for the host (Nop.*): a product (table Product).
namespace Nop.Core.Domain.Catalog
{
    /// <summary>
    /// Represents a product
    /// </summary>
    public partial class Product : BaseEntity
    {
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
    }
}
