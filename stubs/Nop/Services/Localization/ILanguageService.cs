// Stand-in for the host (Nop.*): reads the languages of the shop.
using System.Collections.Generic;
using Nop.Core.Domain.Localization;

namespace Nop.Services.Localization
{
    /// <summary>
    /// Language service interface
    /// </summary>
    public partial interface ILanguageService
    {
        /// <summary>
        /// Gets all languages
        /// </summary>
        /// <param name="showHidden">A value indicating whether to show unpublished languages too</param>
        IList<Language> GetAllLanguages(bool showHidden = false);

        Language GetLanguageById(int languageId);
    }
}
