namespace DelegateBinding
{
    internal sealed class StoreLocationReader
    {
        /// <summary>
        /// The store location the web helper gives.
        /// </summary>
        internal static string InvokeOn(global::Nop.Core.IWebHelper webHelper, bool? useSsl)
            => webHelper.GetStoreLocation(useSsl);
    }
}
