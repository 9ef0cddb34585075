/*
 * Adds one key and value to a given route value dictionary through a single static call.
 */
namespace DelegateBinding
{
    /// <summary>
    /// RouteValueDictionary.Add throws if the key is already present, so each key can be added only
    /// once per dictionary.
    /// </summary>
    internal sealed class RouteValueAdder
    {
        /// <summary>
        /// Adds a route value.
        /// </summary>
        internal static void InvokeOn(global::Microsoft.AspNetCore.Routing.RouteValueDictionary routeValues, string key, object value)
            => routeValues.Add(key, value);
    }
}
