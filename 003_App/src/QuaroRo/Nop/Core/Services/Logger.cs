/*
 * Forwards plugin log calls to the platform logger, mapping each level onto a platform LogLevel
 * and attaching the customer who was current when the logger was built. Trace and Debug both write
 * at Debug level. Overloads that take an exception store its ToString() text, which includes the
 * stack trace, as the full message; the others store an empty full message.
 */
using QuaroRo.Plugins.Core.Models;
using Nop.Core;
using Nop.Services.Logging;

namespace QuaroRo.Nop.Core.Services
{
    public class Logger : Plugins.Core.Interfaces.Platform.ILogger
    {
        private readonly ILogger _nopLogger;
        /// <summary>
        /// Captured once in the constructor, so entries keep naming this customer even if the work
        /// context's current customer changes later.
        /// </summary>
        private readonly global::Nop.Core.Domain.Customers.Customer _user;

        public Logger(ILogger nopLogger, IWorkContext workContext)
        {
            _nopLogger = nopLogger;
            _user = workContext.CurrentCustomer;
        }

        public void Trace(string message)
        {
            // There is no separate trace level; Trace writes the same Debug entry as Debug.
            _nopLogger.InsertLog(global::Nop.Core.Domain.Logging.LogLevel.Debug, message, string.Empty, _user);
        }

        public void Debug(string message)
        {
            _nopLogger.InsertLog(global::Nop.Core.Domain.Logging.LogLevel.Debug, message, string.Empty, _user);
        }

        public void Error(string message)
        {
            _nopLogger.InsertLog(global::Nop.Core.Domain.Logging.LogLevel.Error, message, string.Empty, _user);
        }

        public void Error(string message, System.Exception exp)
        {
            // The short message goes in the message field and the exception text in the
            // full-message field.
            _nopLogger.InsertLog(global::Nop.Core.Domain.Logging.LogLevel.Error, message, exp.ToString(), _user);
        }

        public void Fatal(string message)
        {
            _nopLogger.InsertLog(global::Nop.Core.Domain.Logging.LogLevel.Fatal, message, string.Empty, _user);
        }

        public void Fatal(string message, System.Exception exp)
        {
            _nopLogger.InsertLog(global::Nop.Core.Domain.Logging.LogLevel.Fatal, message, exp.ToString(), _user);
        }

        public void Info(string message)
        {
            _nopLogger.InsertLog(global::Nop.Core.Domain.Logging.LogLevel.Information, message, string.Empty, _user);
        }

        public void Warning(string message)
        {
            _nopLogger.InsertLog(global::Nop.Core.Domain.Logging.LogLevel.Warning, message, string.Empty, _user);
        }
    }
}
