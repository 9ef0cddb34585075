/*
 * Holds the identity of one logged operation. The constructor fixes the operation id, plugin name
 * and two-letter code, and wraps the user and domain in a new CurrentContext. OccurredLogTime and
 * UserMachine are computed on every read, not at construction. Each access therefore returns the
 * current local time and a fresh machine name and working-set figure. The working set is divided
 * by 1,048,576 with integer division, so 52,900,000 bytes is shown as "50 MB".
 */
using System;
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Nop.Core.Models
{
    /// <summary>
    /// Represents the context of an operation
    /// </summary>
    public class OperationContext : IOperationContext
    {
        /// <summary>
        /// Initializes the operation context
        /// </summary>
        /// <param name="operationId">The id of the operation for the log</param>
        /// <param name="pluginName">The plugin name</param>
        /// <param name="username">The username</param>
        /// <param name="domain">The domain name</param>
        /// <param name="twoLetterPluginCode">The two letter plugin code</param>
        public OperationContext(int operationId, string pluginName, string username, string domain, string twoLetterPluginCode)
        {
            OperationId = operationId;
            PluginName = pluginName;
            PluginTwoLetterCode = twoLetterPluginCode;
            // Only domain and user are set here, so StoreId on this context keeps its default
            // value; the property exposes the object only through the ICurrentContext interface.
            CurrentContext = new CurrentContext()
            {
                CurrentDomain = domain,
                CurrentUser = username
            };
        }

        /// <summary>
        /// Gets the the id of the operation for the log
        /// </summary>
        public int OperationId { get; }

        /// <summary>
        /// Gets the plugin name
        /// </summary>
        public string PluginName { get; }
        /// <summary>
        /// Gets the the two letter plugin code
        /// </summary>
        public string PluginTwoLetterCode { get; }

        /// <summary>
        /// Gets the currente context
        /// </summary>
        public ICurrentContext CurrentContext { get; }

        /// <summary>
        /// Gets the time of the log entry being written
        /// </summary>
        public DateTime OccurredLogTime => DateTime.Now;

        /// <summary>
        /// Gets the machine and the memory the process uses, when the log entry is written
        /// </summary>
        public UserMachine UserMachine => new UserMachine()
        {
            MachineName = Environment.MachineName,
            MemorySizeFormatted = $"{Environment.WorkingSet / (1024 * 1024)} MB"
        };
    }
}
