namespace QuaroRo.Plugins.Core.Models
{
    /// <summary>
    /// A state or province of the country given by CountryId.
    /// </summary>
    public class Province : Item
    {
        public Identity CountryId { get; set; }

        public string Name { get; set; }
    }
}
