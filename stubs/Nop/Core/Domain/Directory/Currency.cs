// Stand-in for the host (Nop.*): a currency (table Currency).
namespace Nop.Core.Domain.Directory
{
    /// <summary>
    /// Represents a currency
    /// </summary>
    public partial class Currency : BaseEntity
    {
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the ISO currency code, e.g. "USD"
        /// </summary>
        public string CurrencyCode { get; set; }

        /// <summary>
        /// Gets or sets the exchange rate against the primary exchange rate currency
        /// </summary>
        public decimal Rate { get; set; }

        public bool Published { get; set; }

        public int DisplayOrder { get; set; }
    }
}
