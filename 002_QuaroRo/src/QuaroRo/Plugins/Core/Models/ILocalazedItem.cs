namespace QuaroRo.Plugins.Core.Models
{
    /// <summary>
    /// Localisable item with a string Id.
    /// </summary>
    public interface ILocalazedItem
    {
        string Id { get; set; }
    }
}
