namespace QuaroRo.Plugins.Core.Models
{
    /// <summary>
    /// A named, translated text; Id is the stored entry's id, empty when the entry is not stored.
    /// </summary>
    public class LocaleStringResource : ILocalizedItem
    {
        public LocaleStringResource()
        {
        }

        public LocaleStringResource(string resourceName, string resourceValue)
        {
            ResourceName = resourceName;
            ResourceValue = resourceValue;
        }

        public string Id { get; set; }

        public string ResourceName { get; set; }

        public string ResourceValue { get; set; }
    }
}
