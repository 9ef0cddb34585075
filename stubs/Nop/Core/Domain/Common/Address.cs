// Stand-in for the host (Nop.*): an address (here only built for shipping requests, not stored).
namespace Nop.Core.Domain.Common
{
    /// <summary>
    /// Represents an address
    /// </summary>
    public partial class Address : BaseEntity
    {
        public int? CountryId { get; set; }

        public int? StateProvinceId { get; set; }

        public string City { get; set; }

        public string ZipPostalCode { get; set; }
    }
}
