/*
 * Hands out the struct enumerator of a language list.
 */
namespace App.Holders {
    internal sealed class LanguageEnumeratorFactory
{
      /// <summary>
      /// Enumerator over a language list.
      /// </summary>
      internal static System.Collections.Generic.List<QuaroRo.Plugins.Core.Models.Language>.Enumerator Invoke(System.Collections.Generic.List<QuaroRo.Plugins.Core.Models.Language> languages)
{
        // A null list throws NullReferenceException here, because GetEnumerator is called on it.
        return languages.GetEnumerator();
      }
    }
}
