namespace DelegateBinding
{
    internal sealed class LocalizedResourceLookup
    {
        /// <summary>
        /// The text of a resource in the working language.
        /// </summary>
        internal static string InvokeOn(global::QuaroRo.Plugins.Core.Interfaces.Platform.ILocalizationService localizationService, string resourceName)
            => localizationService.GetResource(resourceName);
    }
}
