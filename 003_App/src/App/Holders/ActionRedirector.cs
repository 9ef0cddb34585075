namespace App.Holders {
    internal sealed class ActionRedirector
{
      /// <summary>
      /// Redirects to an action of a controller.
      /// </summary>
      internal static Microsoft.AspNetCore.Mvc.ActionResult Invoke(QuaroRo.Nop.Core.Controllers.BaseQuaroRoController controller, string actionName, string controllerName, object routeValues)
{
        return controller.RedirectToAction(actionName, controllerName, routeValues);
      }
    }
}
