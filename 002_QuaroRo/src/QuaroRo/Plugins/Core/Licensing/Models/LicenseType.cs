namespace QuaroRo.Plugins.Core.Licensing.Models
{
    /// <summary>
    /// Explicit values keep stored numbers stable if members are reordered.
    /// </summary>
    public enum LicenseType
    {
        Free = 0,

        Single = 1,

        Multiple = 2
    }
}
