namespace App.Holders {
    internal sealed class IdentityConvertorReader
{
      /// <summary>
      /// Reads the controller's identity convertor.
      /// </summary>
      internal static QuaroRo.Plugins.Core.Base.IIdentityConvertor<int> Call(QuaroRo.Nop.Core.Controllers.BaseQuaroRoController controller)
{
        return controller.IdentityConvertor;
      }
    }
}
