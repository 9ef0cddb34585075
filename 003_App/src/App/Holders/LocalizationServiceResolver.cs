/*
 * Asks the given service factory for its localization service and returns it unchanged.
 */
namespace App.Holders {
    internal sealed class LocalizationServiceResolver
{
      /// <summary>
      /// Creates the factory's localization service.
      /// </summary>
      internal static QuaroRo.Plugins.Core.Interfaces.Platform.ILocalizationService Invoke(QuaroRo.Plugins.Core.Interfaces.Platform.IServiceFactory factory)
{
        // A null factory throws NullReferenceException.
        return factory.CreateLocalizationService();
      }
    }
}
