namespace App.Holders {
    internal sealed class LocalizedTextLookup
{
      /// <summary>
      /// Reads a localized resource by name.
      /// </summary>
      internal static string Invoke(QuaroRo.Plugins.Core.Interfaces.Platform.ILocalizationService localizationService, string resourceName)
{
        return localizationService.GetResource(resourceName);
      }
    }
}
