namespace App.Holders {
    internal sealed class RouteControllerSetter
{
      /// <summary>
      /// Sets the controller of a settings route.
      /// </summary>
      internal static void Invoke(QuaroRo.Nop.Core.ViewModels.ConfigureRoute route, string controller)
{
        route.Controller = controller;
      }
    }
}
