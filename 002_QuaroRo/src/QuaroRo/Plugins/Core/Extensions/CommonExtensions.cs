using Newtonsoft.Json;
using QuaroRo.Plugins.Core.Interfaces.Platform;

namespace QuaroRo.Plugins.Core.Extensions
{
    /// <summary>
    /// Small helpers shared by the add-on services: request logging, empty text checks and JSON
    /// text for log entries.
    /// </summary>
    public static class CommonExtensions
    {
        /// <summary>
        /// Logs a request or response step at debug level.
        /// </summary>
        public static void ProcessingRequestAndResponse(this ILogger logger, string message)
        {
            logger.Debug(message);
        }

        /// <summary>
        /// True for null or an empty string.
        /// </summary>
        public static bool IsEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// The object as JSON text.
        /// </summary>
        public static string ToJson(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
