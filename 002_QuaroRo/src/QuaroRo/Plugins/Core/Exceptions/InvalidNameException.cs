/*
 * Exception deriving from QuaroRoException that carries a message and can also wrap an inner
 * exception, keeping the underlying failure.
 */
using System;

namespace QuaroRo.Plugins.Core.Exceptions
{
    public class InvalidNameException : QuaroRoException
    {
        public InvalidNameException(string message)
        : base(message) { }

        public InvalidNameException(string message, System.Exception innerException)
            : base(message, innerException) { }
    }
}
