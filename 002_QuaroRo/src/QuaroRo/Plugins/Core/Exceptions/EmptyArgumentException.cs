/*
 * Message-only exception deriving from QuaroRoException, so a catch of the base covers it.
 */
namespace QuaroRo.Plugins.Core.Exceptions
{
    public class EmptyArgumentException : QuaroRoException
    {
        public EmptyArgumentException(string message)
        : base(message) { }
    }
}
