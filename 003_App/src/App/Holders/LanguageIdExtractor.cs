namespace App.Holders {
    internal sealed class LanguageIdExtractor
{
      /// <summary>
      /// Reads the Identity of a language.
      /// </summary>
      internal static QuaroRo.Plugins.Core.Models.Identity Invoke(QuaroRo.Plugins.Core.Models.Language language)
{
        return language.Id;
      }
    }
}
