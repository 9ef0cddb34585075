namespace App.Holders {
    internal sealed class AncientSheet
{
      /// <summary>
      /// Creates an empty settings route.
      /// </summary>
      internal static QuaroRo.Nop.Core.ViewModels.ConfigureRoute Call()
{
        return new QuaroRo.Nop.Core.ViewModels.ConfigureRoute();
      }
    }
}
