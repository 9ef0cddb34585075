namespace App.Holders {
    internal sealed class JsonResultFactory
{
      /// <summary>
      /// Serializes the value as the JSON result.
      /// </summary>
      internal static Microsoft.AspNetCore.Mvc.JsonResult Invoke(QuaroRo.Nop.Core.Controllers.BaseQuaroRoController controller, object data)
{
        return controller.Json(data);
      }
    }
}
