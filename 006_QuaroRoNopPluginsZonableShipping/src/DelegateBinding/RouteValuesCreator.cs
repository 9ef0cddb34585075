namespace DelegateBinding
{
    internal sealed class RouteValuesCreator
    {
        /// <summary>
        /// A new, empty route value dictionary.
        /// </summary>
        internal static global::Microsoft.AspNetCore.Routing.RouteValueDictionary Invoke()
            => new global::Microsoft.AspNetCore.Routing.RouteValueDictionary();
    }
}
