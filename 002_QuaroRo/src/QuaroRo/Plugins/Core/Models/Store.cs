namespace QuaroRo.Plugins.Core.Models
{
    /// <summary>
    /// A store of the shop.
    /// </summary>
    public class Store : Item
    {
        public string Name { get; set; }
    }
}
