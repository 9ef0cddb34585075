namespace QuaroRo.Plugins.Core.Models
{
    /// <summary>
    /// A shop language, addressed by its Identity.
    /// </summary>
    public class Language
    {
        public Identity Id { get; set; }

        public string Name { get; set; }

        public string UniqueSeoCode { get; set; }

        public void SetName(string name)
        {
            Name = name;
        }
    }
}
