namespace App.Holders {
    internal sealed class ViewBagReader
{
      /// <summary>
      /// Reads the controller's ViewBag.
      /// </summary>
      internal static object Call(QuaroRo.Nop.Core.Controllers.BaseQuaroRoController controller)
{
        return controller.ViewBag;
      }
    }
}
