namespace App.Holders {
    internal sealed class AllLanguagesReader
{
      /// <summary>
      /// Lists every language, hidden ones included.
      /// </summary>
      internal static System.Collections.Generic.List<QuaroRo.Plugins.Core.Models.Language> Invoke(QuaroRo.Plugins.Core.Interfaces.Platform.ILanguageService languageService)
{
        return languageService.GetAllLanguages();
      }
    }
}
