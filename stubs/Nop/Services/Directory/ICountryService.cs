// Stand-in for the host (Nop.*): reads the countries.
using System.Collections.Generic;
using Nop.Core.Domain.Directory;

namespace Nop.Services.Directory
{
    /// <summary>
    /// Country service interface
    /// </summary>
    public partial interface ICountryService
    {
        /// <summary>
        /// Gets all countries
        /// </summary>
        /// <param name="languageId">Language identifier (names are not localized here)</param>
        /// <param name="showHidden">A value indicating whether to show unpublished countries too</param>
        IList<Country> GetAllCountries(int languageId = 0, bool showHidden = false);
    }
}
