/*
 * Wraps another ILogger and puts the current operation id from the injected IOperationContext in
 * front of every message. Plain messages also get the log time, the machine name and the formatted
 * memory size, while numeric codes get only the id and the code. The overloads that take an
 * exception either pass on a new exception that carries just its message or, in the code variants,
 * append the message of the exception and of each inner exception to the logged string. The int
 * members supply the code values that callers pass back into the *Code methods.
 */
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using System;
using System.Globalization;

namespace QuaroRo.Plugins.Core
{
    public class DefaultLogger : ILogger, ILoggerCodes
    {
        private readonly ILogger _logger;
        private readonly IOperationContext _operationContext;

        public DefaultLogger
        (
            ILogger logger,
            IOperationContext operationContext
        )
        {
            _logger = logger;
            _operationContext = operationContext;
        }

        public void Debug(string message)
        {
            _logger.Debug(FormatMessage(message));
        }

        public void Error(string message)
        {
            _logger.Error(FormatMessage(message));
        }

        public void Error(string message, Exception exp)
        {
            // Only the exception's Message reaches the wrapped logger; its type, stack trace and
            // inner exceptions are not passed on.
            _logger.Error(FormatMessage(message), new Exception(exp.Message));
        }

        public void Fatal(string message)
        {
            _logger.Fatal(FormatMessage(message));
        }

        public void Fatal(string message, Exception exp)
        {
            _logger.Fatal(FormatMessage(message), new Exception(exp.Message));
        }

        public void Info(string message)
        {
            _logger.Info(FormatMessage(message));
        }

        public void Warning(string message)
        {
            _logger.Warning(FormatMessage(message));
        }

        public void DebugCode(int code)
        {
            _logger.Debug(FormatMessageCode(code));
        }

        public void InfoCode(int code)
        {
            _logger.Info(FormatMessageCode(code));
        }

        public void WarningCode(int code)
        {
            _logger.Warning(FormatMessageCode(code));
        }

        public void ErrorCode(int code)
        {
            _logger.Error(FormatMessageCode(code));
        }

        public void ErrorCode(int code, Exception exp)
        {
            // With code 2004 and an exception "a" that wraps "b", this logs "Code_[id] Code: 2004
            // Exception: a  InnerException: b ".
            _logger.Error($"Code_{FormatMessageCode(code)}{FormatException(exp)}");
        }

        public void FatalCode(int code)
        {
            _logger.Fatal(FormatMessageCode(code));
        }

        public void FatalCode(int code, Exception exp)
        {
            _logger.Fatal($"Code_{FormatMessageCode(code)}{FormatException(exp)}");
        }

        public int LicenseLoader => 2001;

        public int Invalid_License_File => 2002;

        public int Invalid_License_File_Signature => 2003;

        public int LicenseExceptionValidation() => 2004;

        /// <summary>
        /// The code is formatted with the invariant culture, so its digits do not change with the
        /// current culture.
        /// </summary>
        private string FormatMessageCode(int code) =>
            $"[{_operationContext.OperationId}] Code: {code.ToString(CultureInfo.InvariantCulture)}";

        private string FormatMessage(string message) =>
            $"[{_operationContext.OperationId}] Message: {message}, time: {_operationContext.OccurredLogTime}, machineName: {_operationContext.UserMachine.MachineName}, memory: {_operationContext.UserMachine.MemorySizeFormatted}";

        private string FormatException(Exception exp)
        {
            if (exp == null)
                return "";
            return $" Exception: {exp.Message} {FormatInnerException(exp.InnerException)}";
        }

        /// <summary>
        /// Calls itself down the InnerException chain until it reaches null, adding one segment for
        /// each level.
        /// </summary>
        private string FormatInnerException(Exception exp)
        {
            if (exp == null)
                return "";
            return $" InnerException: {exp.Message} {FormatInnerException(exp.InnerException)}";
        }
    }
}
