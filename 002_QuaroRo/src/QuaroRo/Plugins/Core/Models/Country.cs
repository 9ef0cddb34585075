namespace QuaroRo.Plugins.Core.Models
{
    /// <summary>
    /// A country, with its three-letter ISO code.
    /// </summary>
    public class Country : Item
    {
        public string Name { get; set; }

        public string ThreeCharCode { get; set; }
    }
}
