namespace App.Holders {
    internal sealed class LanguageServiceReader
{
      /// <summary>
      /// Reads the controller's language service.
      /// </summary>
      internal static QuaroRo.Plugins.Core.Interfaces.Platform.ILanguageService Call(QuaroRo.Nop.Core.Controllers.BaseQuaroRoController controller)
{
        return controller.LanguageService;
      }
    }
}
