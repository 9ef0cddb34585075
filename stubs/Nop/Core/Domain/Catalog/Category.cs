// Stand-in for the host (Nop.*): a product category (table Category).
namespace Nop.Core.Domain.Catalog
{
    /// <summary>
    /// Represents a category
    /// </summary>
    public partial class Category : BaseEntity
    {
        public string Name { get; set; }

        public bool Published { get; set; }

        public int DisplayOrder { get; set; }
    }
}
