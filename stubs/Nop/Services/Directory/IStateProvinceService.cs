// Stand-in for the host (Nop.*): reads the states and provinces.
using System.Collections.Generic;
using Nop.Core.Domain.Directory;

namespace Nop.Services.Directory
{
    /// <summary>
    /// State province service interface
    /// </summary>
    public partial interface IStateProvinceService
    {
        /// <summary>
        /// Gets the states/provinces of a country
        /// </summary>
        IList<StateProvince> GetStateProvincesByCountryId(int countryId, int languageId = 0, bool showHidden = false);

        /// <summary>
        /// Gets all states/provinces
        /// </summary>
        IList<StateProvince> GetStateProvinces(bool showHidden = false);
    }
}
