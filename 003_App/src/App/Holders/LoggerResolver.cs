/*
 * Asks the given service factory for a logger and returns it unchanged.
 */
namespace App.Holders {
    internal sealed class LoggerResolver
{
      /// <summary>
      /// Creates the factory's logger.
      /// </summary>
      internal static QuaroRo.Plugins.Core.Interfaces.Platform.ILogger Invoke(QuaroRo.Plugins.Core.Interfaces.Platform.IServiceFactory factory)
{
        // A null factory throws NullReferenceException.
        return factory.CreateLogger();
      }
    }
}
