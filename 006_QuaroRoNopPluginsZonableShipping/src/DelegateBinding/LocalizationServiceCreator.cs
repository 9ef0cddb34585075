namespace DelegateBinding
{
    internal sealed class LocalizationServiceCreator
    {
        /// <summary>
        /// A new localization service from the factory.
        /// </summary>
        internal static global::QuaroRo.Plugins.Core.Interfaces.Platform.ILocalizationService InvokeOn(global::QuaroRo.Nop.Core.Interfaces.ICoreServiceFactory serviceFactory)
            => serviceFactory.CreateLocalizationService();
    }
}
