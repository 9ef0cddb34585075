/*
 * Holds no members, so instances carry no settings data.
 */
namespace QuaroRo.Plugins.Core.Models
{
    public class CachedSettings
    {
    }
}
