namespace App.Holders {
    internal sealed class RouteActionSetter
{
      /// <summary>
      /// Sets the action of a settings route.
      /// </summary>
      internal static void Invoke(QuaroRo.Nop.Core.ViewModels.ConfigureRoute route, string action)
{
        route.Action = action;
      }
    }
}
