namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels
{
    public class ConfiguratorViewModel
    {
        /// <summary>
        /// Link the configure screen sends the admin to for setup.
        /// </summary>
        public string SetupUrl { get; set; }
    }
}
