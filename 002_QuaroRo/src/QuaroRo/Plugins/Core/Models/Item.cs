namespace QuaroRo.Plugins.Core.Models
{
    /// <summary>
    /// Base of the items an add-on keeps, each addressed by its Identity.
    /// </summary>
    public abstract class Item
    {
        public Identity Id { get; set; }
    }
}
