/*
 * Message-only exception deriving from QuaroRoException, so a catch of the base covers it.
 */
namespace QuaroRo.Plugins.Core.Exceptions
{
    public class ResourceNotFoundException : QuaroRoException
    {
        public ResourceNotFoundException(string message)
        : base(message) { }
    }
}
