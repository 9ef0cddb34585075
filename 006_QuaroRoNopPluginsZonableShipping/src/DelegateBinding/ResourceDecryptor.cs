namespace DelegateBinding
{
    /// <summary>
    /// Reader of the plugin's embedded data and strings. That data is not shipped with this
    /// repository, so every read fails.
    /// </summary>
    internal sealed class ResourceDecryptor
    {
        internal static byte[] DecryptResourceWithFallback(long key, global::System.IO.Stream stream)
        {
            throw new global::System.NotSupportedException("006 (QuaroRo.Nop.Plugins.ZonableShipping)'s hidden data is not shipped");
        }
    }
}
