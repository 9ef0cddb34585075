using QuaroRo.Plugins.Core.Models;

namespace Stl.Extensions
{
    /// <summary>
    /// Comparisons and checks on strings, identities and decimals, as the service writes them.
    /// </summary>
    internal static class ValueExtensions
    {
        public static bool IsWhiteSpace(this string value) => string.IsNullOrWhiteSpace(value);

        public static bool IsNull(this Identity identity) => identity == null || identity == Identity.Empty;

        public static bool IsEqualTo(this Identity identity, Identity other) => identity == other;

        public static bool IsNotEqualTo(this Identity identity, Identity other) => identity != other;

        public static bool IsLessThan(this decimal value, decimal other) => value < other;

        public static bool IsGreaterThan(this decimal value, decimal other) => value > other;

        public static bool IsLessThanOrEqualTo(this decimal value, decimal other) => value <= other;

        public static bool IsGreaterThanOrEqualTo(this decimal value, decimal other) => value >= other;

        /// <summary>
        /// Returns the value, raised to the minimum when it lies below it.
        /// </summary>
        public static decimal Validate(this decimal minimum, decimal value) => value < minimum ? minimum : value;
    }
}
