// Stand-in for the host (Nop.*): ICurrencyService over the Currency table.
using Nop.Core.Data;
using Nop.Core.Domain.Directory;

namespace Nop.Services.Directory
{
    /// <summary>
    /// Currency service
    /// </summary>
    public partial class CurrencyService : ICurrencyService
    {
        private readonly IRepository<Currency> _currencyRepository;

        public CurrencyService(IRepository<Currency> currencyRepository)
        {
            _currencyRepository = currencyRepository;
        }

        /// <param name="loadCacheableCopy">Kept for the callers; every read goes to the table here</param>
        public virtual Currency GetCurrencyById(int currencyId, bool loadCacheableCopy = true)
        {
            return currencyId == 0 ? null : _currencyRepository.GetById(currencyId);
        }
    }
}
