namespace App.Holders {
    internal sealed class ConfigureRouteFactory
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
