/*
 * Returns Language lists, one call for active languages and one for all of them.
 */
using System.Collections.Generic;

using  QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
    public interface  ILanguageService
    {
        List<Language> GetActiveLanguages();

        List<Language> GetAllLanguages();
    }
}
