/*
 * Requires a read-write string Id on items that can be localized.
 */
namespace QuaroRo.Plugins.Core.Models
{
    public interface ILocalizedItem
    {
        string Id { get; set; }
    }
}
