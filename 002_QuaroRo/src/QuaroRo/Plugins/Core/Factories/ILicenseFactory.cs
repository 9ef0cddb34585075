/*
 * Factory contract whose one member returns an ILicenseService instance.
 */
using QuaroRo.Plugins.Core.Interfaces.Platform;

namespace QuaroRo.Plugins.Core.Factories
{
    public interface ILicenseFactory
    {
        ILicenseService CreateLicenseService();
    }
}
