/*
 * Logs by numeric code at the same levels as ILogger, with Exception overloads for Error and
 * Fatal. The three int properties and LicenseExceptionValidation return int values that can be
 * passed as a code to these methods.
 */
using System;

namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
    public interface ILoggerCodes
    {
        void DebugCode(int code);

        void InfoCode(int code);

        void WarningCode(int code);

        void ErrorCode(int code);

        void ErrorCode(int code, Exception exp);

        void FatalCode(int code);

        void FatalCode(int code, Exception exp);

        int LicenseLoader { get; }

        int Invalid_License_File { get; }

        int Invalid_License_File_Signature { get; }

        int LicenseExceptionValidation();
    }
}
