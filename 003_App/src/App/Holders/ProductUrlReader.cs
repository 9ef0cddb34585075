namespace App.Holders {
    internal sealed class ProductUrlReader
{
      /// <summary>
      /// Reads the controller's product page URL.
      /// </summary>
      internal static string Invoke(QuaroRo.Nop.Core.Controllers.BaseQuaroRoController controller)
{
        return controller.GetProductUrl();
      }
    }
}
