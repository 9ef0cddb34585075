/*
 * Reads countries and provinces; provinces come either all at once or for one country Identity.
 */
using QuaroRo.Plugins.Core.Models;

using System.Collections.Generic;

namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
    public interface IRegionService
    {
        List<Country> GetAllCountries();

        List<Province> GetProvinces(Identity countryId);

        List<Province> GetAllProvinces();
    }
}
