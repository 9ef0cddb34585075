namespace App.Holders {
    internal sealed class EnumeratorCurrent
{
      /// <summary>
      /// Current language of an enumerator.
      /// </summary>
      internal static QuaroRo.Plugins.Core.Models.Language Call(ref System.Collections.Generic.List<QuaroRo.Plugins.Core.Models.Language>.Enumerator enumerator)
{
        return enumerator.Current;
      }
    }
}
