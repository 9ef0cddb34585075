namespace DelegateBinding
{
    internal sealed class InstanceHolder0462
    {
        /// <summary>
        /// Adds a route value.
        /// </summary>
        internal static void InvokeOn(global::Microsoft.AspNetCore.Routing.RouteValueDictionary routeValues, string key, object value)
            => routeValues.Add(key, value);
    }
}
