/*
 * Maps the platform's languages into plugin Language models, each carrying its id as an Identity
 * made by the convertor passed to the base class, its name and its SEO code. GetAllLanguages asks
 * the platform to include hidden languages, while GetActiveLanguages uses the default call and
 * then keeps only published entries.
 */
using Nop.Core.Domain.Customers;
using QuaroRo.Plugins.Core.Models;
using System.Linq;
using System.Collections.Generic;
using INopLanguageService = Nop.Services.Localization.ILanguageService;

namespace QuaroRo.Nop.Core.Services
{
    public class LanguageService : QuaroRoNopService, Plugins.Core.Interfaces.Platform.ILanguageService
    {
        private readonly INopLanguageService _languageService;

        public LanguageService(Plugins.Core.Base.IIdentityConvertor<int> identityConvertor, INopLanguageService languageService)
            : base(identityConvertor)
        {
            this._languageService = languageService;
        }


        public List<Language> GetAllLanguages()
        {
            // showHidden: true lets hidden languages appear in the result as well.
            return _languageService
                .GetAllLanguages(showHidden: true)
                .Select(l =>
                   {
                       var item = new Language();
                       // The numeric id becomes the Identity, e.g. id 1 as "1", and the SEO code is
                       // kept apart, e.g. "en".
                       item.Id = IdentityConvertor.ToIdentity(l.Id);
                       item.SetName(l.Name);
                       item.UniqueSeoCode = l.UniqueSeoCode;
                       return item;
                   })
                .ToList();
        }


        /// <summary>
        /// Published is checked here on top of whatever the platform's default call already
        /// filters.
        /// </summary>
        public List<Language> GetActiveLanguages()
        {
            return _languageService
                .GetAllLanguages()
                .Where(l => l.Published)
                .Select(l =>
                {
                    // The mapping is the same as in GetAllLanguages, so a change to one should be
                    // made to both.
                    var item = new Language();
                    item.Id = IdentityConvertor.ToIdentity(l.Id);
                    item.SetName(l.Name);
                    item.UniqueSeoCode = l.UniqueSeoCode;
                    return item;
                })
                .ToList();
        }
    }
}
