/*
 * Declares a factory contract whose single member yields an IRegionFilteringService.
 */
using QuaroRo.Plugins.ZonableShipping.Services;

namespace QuaroRo.Plugins.ZonableShipping.Interfaces
{
    public interface IZonableShippingServiceFactory
    {
        IRegionFilteringService CreateRegionMatch();
    }
}
