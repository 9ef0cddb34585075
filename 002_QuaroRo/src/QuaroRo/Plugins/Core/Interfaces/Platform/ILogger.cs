/*
 * Logs messages at five levels from Debug to Fatal; Error and Fatal also have overloads that take
 * the causing Exception.
 */
using System;

namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
    public interface ILogger
    {
        void Debug(string message);

        void Info(string message);

        void Warning(string message);

        void Error(string message);

        void Error(string message,Exception exp);

        void Fatal(string message);

        void Fatal(string message, Exception exp);
    }
}
