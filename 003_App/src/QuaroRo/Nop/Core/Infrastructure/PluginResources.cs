namespace QuaroRo.Nop.Core.Infrastructure
{
    /// <summary>
    /// Labels shared by the plugins' permission records.
    /// </summary>
    public static class PluginResources
    {
        /// <summary>
        /// Name and category of the admin access permissions.
        /// </summary>
        public const string Grid__Permission__Admin_Access = "Access add-ons";
    }
}
