// Stand-in for the host (Nop.*): reads and writes the locale string resources.
using System.Collections.Generic;
using Nop.Core.Domain.Localization;

namespace Nop.Services.Localization
{
    /// <summary>
    /// Localization manager interface
    /// </summary>
    public partial interface ILocalizationService
    {
        /// <summary>
        /// Gets a resource string of the working language; the key itself when there is none
        /// </summary>
        string GetResource(string resourceKey);

        /// <summary>
        /// Gets a resource string of the language; the key itself when there is none
        /// </summary>
        string GetResource(string resourceKey, int languageId, bool logIfNotFound = true);

        /// <summary>
        /// Gets all locale string resources of the language
        /// </summary>
        IList<LocaleStringResource> GetAllResources(int languageId);

        /// <summary>
        /// Gets a locale string resource
        /// </summary>
        LocaleStringResource GetLocaleStringResourceByName(string resourceName, int languageId, bool logIfNotFound = true);

        void InsertLocaleStringResource(LocaleStringResource localeStringResource);

        void UpdateLocaleStringResource(LocaleStringResource localeStringResource);

        void DeleteLocaleStringResource(LocaleStringResource localeStringResource);
    }
}
