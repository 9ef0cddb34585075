namespace App.Holders {
    internal sealed class NamedViewFactory
{
      /// <summary>
      /// A named view with the model.
      /// </summary>
      internal static Microsoft.AspNetCore.Mvc.ActionResult Invoke(QuaroRo.Nop.Core.Controllers.BaseQuaroRoController controller, string viewName, object model)
{
        return controller.View(viewName, model);
      }
    }
}
