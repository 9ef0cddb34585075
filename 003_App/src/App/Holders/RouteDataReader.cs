namespace App.Holders {
    internal sealed class RouteDataReader
{
      /// <summary>
      /// Reads the controller's route data.
      /// </summary>
      internal static Microsoft.AspNetCore.Routing.RouteData Call(QuaroRo.Nop.Core.Controllers.BaseQuaroRoController controller)
{
        return controller.RouteData;
      }
    }
}
