/*
 * Adapts the nopCommerce country and state/province directory services to the plugin core's
 * Country and Province models. Each method queries a directory service, projects each entity into
 * a new model object and returns a materialized list. Integer entity keys are converted to and
 * from Identity values by the injected convertor, so callers never see raw database ids.
 */
using System.Collections.Generic;
using System.Linq;
using QuaroRo.Plugins.Core.Base;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using Nop.Services.Directory;

namespace QuaroRo.Nop.Core.Services
{
    public class RegionService : IRegionService
    {
        private readonly ICountryService _countryService;
        private readonly IStateProvinceService _stateProvinceService;
        /// <summary>
        /// Used in both directions: ToIdentity on every id leaving this service, FromIdentity on
        /// the country id coming in.
        /// </summary>
        private readonly IIdentityConvertor<int> _identityConvertor;

        /// <summary>
        /// Конструктор
        /// </summary>
        public RegionService(ICountryService countryService,
            IStateProvinceService stateProvinceService,
            IIdentityConvertor<int> identityConvertor)
        {
            _countryService = countryService;
            _stateProvinceService = stateProvinceService;
            _identityConvertor = identityConvertor;
        }

        /// <summary>
        /// Получить список стран
        /// </summary>
        public List<Country> GetAllCountries()
        {
            // showHidden false asks the directory service for visible countries only;
            // ThreeCharCode is filled from the three-letter ISO code.
            return _countryService.GetAllCountries(showHidden: false)
                .Select(c => new Country
                {
                    Id = _identityConvertor.ToIdentity(c.Id),
                    Name = c.Name,
                    ThreeCharCode = c.ThreeLetterIsoCode
                })
                .ToList();
        }

        /// <summary>
        /// Получить провинции страны
        /// </summary>
        public List<Province> GetProvinces(Identity countryId)
        {
            // The Identity argument is turned back into the integer key before querying; each
            // result's CountryId is converted again from the entity itself.
            return _stateProvinceService.GetStateProvincesByCountryId(_identityConvertor.FromIdentity(countryId))
                .Select(p => new Province
                {
                    Id = _identityConvertor.ToIdentity(p.Id),
                    CountryId = _identityConvertor.ToIdentity(p.CountryId),
                    Name = p.Name
                })
                .ToList();
        }

        /// <summary>
        /// Получить все регионы
        /// </summary>
        public List<Province> GetAllProvinces()
        {
           // The projection is the same as in GetProvinces, but the query spans every country,
           // with false passed positionally.
           return _stateProvinceService.GetStateProvinces(false)
                .Select(p => new Province
                {
                    Id = _identityConvertor.ToIdentity(p.Id),
                    CountryId = _identityConvertor.ToIdentity(p.CountryId),
                    Name = p.Name
                })
                .ToList();
        }
    }
}
