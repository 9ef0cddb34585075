/*
 * Manages locale string resources by name. It installs and uninstalls plugin resources, and
 * inserts, reads, lists and updates them for one Language. GetResource(string) takes no language,
 * unlike its overload.
 */
using QuaroRo.Plugins.Core.Models;

using  System.Collections.Generic;

namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
    public interface ILocalizationService
    {
        void InstallResource(LocaleStringResource localResource);

        void UninstallResource(string resourceName);

        void InsertResource(Language language, LocaleStringResource localResource);

        string GetResource(string resourceName);

        LocaleStringResource GetResource(Language language, string resourceName);

        List<LocaleStringResource> GetAllResources(Language language);

        void UpdateResource(Language language, LocaleStringResource localResource);
    }
}
