/*
 * Exception deriving from QuaroRoException; its parameterless form passes an empty message to the
 * base.
 */
namespace QuaroRo.Plugins.Core.Exceptions
{
    public class UnlicensedProductRestrictionException : QuaroRoException
    {
        public UnlicensedProductRestrictionException() : base("")
        { }

        public UnlicensedProductRestrictionException(string message)
        : base(message) { }
    }
}
