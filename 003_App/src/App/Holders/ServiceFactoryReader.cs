namespace App.Holders {
    internal sealed class ServiceFactoryReader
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
