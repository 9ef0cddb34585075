namespace App.Holders {
    internal sealed class LanguageServiceResolver
{
      /// <summary>
      /// Creates the factory's language service.
      /// </summary>
      internal static QuaroRo.Plugins.Core.Interfaces.Platform.ILanguageService Invoke(QuaroRo.Plugins.Core.Interfaces.Platform.IServiceFactory factory)
{
        return factory.CreateLanguageService();
      }
    }
}
