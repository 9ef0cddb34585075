namespace App.Holders {
    internal sealed class LicenseStatusReader
{
      /// <summary>
      /// Returns the factory's single plugin object.
      /// </summary>
      internal static QuaroRo.Plugins.Core.Interfaces.Platform.IPlugin Invoke(QuaroRo.Nop.Core.Interfaces.ICoreServiceFactory factory)
{
        return factory.CreatePlugin();
      }
    }
}
