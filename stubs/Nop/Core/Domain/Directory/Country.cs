// Stand-in for the host (Nop.*): a country (table Country).
namespace Nop.Core.Domain.Directory
{
    /// <summary>
    /// Represents a country
    /// </summary>
    public partial class Country : BaseEntity
    {
        public string Name { get; set; }

        public bool AllowsShipping { get; set; }

        public string TwoLetterIsoCode { get; set; }

        public string ThreeLetterIsoCode { get; set; }

        public int NumericIsoCode { get; set; }

        public bool Published { get; set; }

        public int DisplayOrder { get; set; }
    }
}
