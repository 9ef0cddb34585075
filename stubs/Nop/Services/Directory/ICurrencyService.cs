// Stand-in for the host (Nop.*): reads the currencies.
using Nop.Core.Domain.Directory;

namespace Nop.Services.Directory
{
    /// <summary>
    /// Currency service interface
    /// </summary>
    public partial interface ICurrencyService
    {
        Currency GetCurrencyById(int currencyId, bool loadCacheableCopy = true);
    }
}
