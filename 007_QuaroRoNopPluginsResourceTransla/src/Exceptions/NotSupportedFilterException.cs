/*
 * Exception that carries only a message, passed straight to the base Exception.
 */
using System;

namespace QuaroRo.Nop.Plugins.ResourceTranslator.Exceptions
{
    public class NotSupportedFilterException : Exception
    {
        public NotSupportedFilterException(string message) : base(message)
        {
        }
    }
}
