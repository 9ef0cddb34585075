namespace Embedded
{
    using System;
    using QuaroRo.Plugins.Core.Exceptions;

    /// <summary>
    /// Builds the exception the unlicensed repository throws when a cap is reached.
    /// </summary>
    internal static class ExceptionFactory
    {
        public static Exception Create()
        {
            return new UnlicensedProductRestrictionException();
        }
    }
}
