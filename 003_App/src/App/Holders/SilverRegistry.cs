namespace App.Holders {
    internal sealed class SilverRegistry
{
      /// <summary>
      /// Reads the controller's service factory.
      /// </summary>
      internal static QuaroRo.Nop.Core.Interfaces.ICoreServiceFactory Call(QuaroRo.Nop.Core.Controllers.BaseQuaroRoController controller)
{
        return controller.ServiceFactory;
      }
    }
}
