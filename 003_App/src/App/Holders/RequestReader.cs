namespace App.Holders {
    internal sealed class RequestReader
{
      /// <summary>
      /// Reads the controller's request.
      /// </summary>
      internal static Microsoft.AspNetCore.Http.HttpRequest Call(QuaroRo.Nop.Core.Controllers.BaseQuaroRoController controller)
{
        return controller.Request;
      }
    }
}
