/*
 * Common base for the plugin exceptions here, so a single catch of this type covers all of them.
 */
using System;

namespace QuaroRo.Plugins.Core.Exceptions
{
    public class QuaroRoException : Exception
    {
        public QuaroRoException(string message)
        : base(message) { }

        public QuaroRoException(string message, System.Exception innerException)
            : base(message, innerException) { }
    }
}
