namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels
{
    public class ConfiguratorViewModel
    {
        /// <summary>
        /// Address the configure screen loads its links and labels from.
        /// </summary>
        public string UiValuesUrl { get; set; }
    }
}
