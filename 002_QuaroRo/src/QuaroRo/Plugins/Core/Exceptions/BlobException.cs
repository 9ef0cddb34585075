/*
 * Message-only exception deriving from QuaroRoException, so a catch of the base covers it.
 */
namespace QuaroRo.Plugins.Core.Exceptions
{
    public class BlobException : QuaroRoException
    {
        public BlobException(string message)
        : base(message) { }
    }
}
