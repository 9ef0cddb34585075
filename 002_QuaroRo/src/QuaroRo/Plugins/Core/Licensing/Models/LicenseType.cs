namespace QuaroRo.Plugins.Core.Licensing.Models
{
    /// <summary>
    /// Explicit values keep stored numbers stable if members are reordered.
    /// Values rank the licence: only a matched licence (Single, Multiple, LicenseType8,
    /// LicenseType10) ranks above None; Free, Unlicensed and the failed validator stages
    /// (LicenseType0, 4, 5, 6, 7, 9) rank below it.
    /// </summary>
    public enum LicenseType
    {
        LicenseType0 = -10,

        LicenseType4 = -9,

        LicenseType5 = -8,

        LicenseType6 = -7,

        LicenseType7 = -6,

        LicenseType9 = -5,

        Unlicensed = -2,

        Free = -1,

        None = 0,

        Single = 1,

        Multiple = 2,

        LicenseType8 = 3,

        LicenseType10 = 4
    }
}
