/*
 * Sets one controller's SettingService to the given service, replacing its previous value.
 */
namespace App.Holders {
    internal sealed class SettingServiceAssigner
{
      /// <summary>
      /// Assigns the controller's setting service.
      /// </summary>
      internal static void Call(QuaroRo.Nop.Core.Controllers.BaseQuaroRoController controller, Nop.Services.Configuration.ISettingService settingService)
{
        // A null service is stored unchecked.
        controller.SettingService = settingService;
      }
    }
}
