// Stand-in for the host (Nop.*): ICountryService over the Country table.
using System.Collections.Generic;
using System.Linq;
using Nop.Core.Data;
using Nop.Core.Domain.Directory;

namespace Nop.Services.Directory
{
    /// <summary>
    /// Country service
    /// </summary>
    public partial class CountryService : ICountryService
    {
        private readonly IRepository<Country> _countryRepository;

        public CountryService(IRepository<Country> countryRepository)
        {
            _countryRepository = countryRepository;
        }

        public virtual IList<Country> GetAllCountries(int languageId = 0, bool showHidden = false)
        {
            var query = _countryRepository.Table;
            if (!showHidden)
                query = query.Where(c => c.Published);

            return query.OrderBy(c => c.DisplayOrder).ThenBy(c => c.Name).ToList();
        }
    }
}
