namespace App.Holders {
    internal sealed class LanguageEnumeratorAdvancer
{
      /// <summary>
      /// Moves a language enumerator on; false at the end.
      /// </summary>
      internal static bool Call(ref System.Collections.Generic.List<QuaroRo.Plugins.Core.Models.Language>.Enumerator enumerator)
{
        return enumerator.MoveNext();
      }
    }
}
