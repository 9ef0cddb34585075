// Stand-in for the host (Nop.*): IStateProvinceService over the StateProvince table.
using System.Collections.Generic;
using System.Linq;
using Nop.Core.Data;
using Nop.Core.Domain.Directory;

namespace Nop.Services.Directory
{
    /// <summary>
    /// State province service
    /// </summary>
    public partial class StateProvinceService : IStateProvinceService
    {
        private readonly IRepository<StateProvince> _stateProvinceRepository;

        public StateProvinceService(IRepository<StateProvince> stateProvinceRepository)
        {
            _stateProvinceRepository = stateProvinceRepository;
        }

        public virtual IList<StateProvince> GetStateProvincesByCountryId(int countryId, int languageId = 0, bool showHidden = false)
        {
            var query = _stateProvinceRepository.Table.Where(sp => sp.CountryId == countryId);
            if (!showHidden)
                query = query.Where(sp => sp.Published);

            return query.OrderBy(sp => sp.DisplayOrder).ThenBy(sp => sp.Name).ToList();
        }

        public virtual IList<StateProvince> GetStateProvinces(bool showHidden = false)
        {
            var query = _stateProvinceRepository.Table;
            if (!showHidden)
                query = query.Where(sp => sp.Published);

            return query.OrderBy(sp => sp.CountryId).ThenBy(sp => sp.DisplayOrder).ThenBy(sp => sp.Name).ToList();
        }
    }
}
