using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Interfaces.Platform;

namespace Stl.Extensions
{
    /// <summary>
    /// Operation results and logging under the names the service uses.
    /// </summary>
    internal static class ResultExtensions
    {
        public static bool WasSuccessful(this OperationResult result) => result.IsSuccessful;

        public static string AsLoggableString(this OperationResult result) => string.Format("{0}: {1}", result.IsSuccessful, result.ErrorMessage);

        /// <summary>ILogger.Debug</summary>
        public static void Verbose(this ILogger logger, string message) => logger.Debug(message);
    }
}
