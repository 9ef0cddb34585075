namespace App.Holders {
    internal sealed class GoldenBoard
{
      /// <summary>
      /// True when the plugin's licence is active.
      /// </summary>
      internal static bool Invoke(QuaroRo.Plugins.Core.Interfaces.Platform.IPlugin plugin)
{
        return plugin.IsLicenseActive();
      }
    }
}
