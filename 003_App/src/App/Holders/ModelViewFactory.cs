namespace App.Holders {
    internal sealed class ModelViewFactory
{
      /// <summary>
      /// The controller's default view with the model.
      /// </summary>
      internal static Microsoft.AspNetCore.Mvc.ActionResult Invoke(QuaroRo.Nop.Core.Controllers.BaseQuaroRoController controller, object model)
{
        return controller.View(model);
      }
    }
}
