// Stand-in for the host (Nop.*): ILanguageService over the Language table (named apart from the adapter's LanguageService).
using System.Collections.Generic;
using System.Linq;
using Nop.Core.Data;
using Nop.Core.Domain.Localization;

namespace Nop.Services.Localization
{
    /// <summary>
    /// Language service
    /// </summary>
    public partial class NopLanguageService : ILanguageService
    {
        private readonly IRepository<Language> _languageRepository;

        public NopLanguageService(IRepository<Language> languageRepository)
        {
            _languageRepository = languageRepository;
        }

        /// <summary>
        /// Uncached and unfiltered by store here; nopCommerce caches languages and can limit them
        /// to one store.
        /// </summary>
        public virtual IList<Language> GetAllLanguages(bool showHidden = false)
        {
            var query = _languageRepository.Table;
            if (!showHidden)
                query = query.Where(l => l.Published);

            return query.OrderBy(l => l.DisplayOrder).ThenBy(l => l.Id).ToList();
        }

        public virtual Language GetLanguageById(int languageId)
        {
            return languageId == 0 ? null : _languageRepository.GetById(languageId);
        }
    }
}
