// Stand-in for the host (Nop.*): exception of the host.
using System;

namespace Nop.Core
{
    /// <summary>
    /// Represents errors that occur during application execution
    /// </summary>
    public class NopException : Exception
    {
        public NopException(string message) : base(message)
        {
        }
    }
}
