/*
 * Declares a factory contract that builds on two broader factory interfaces and adds creation of
 * the zonable shipping service and a measurement service.
 */
using QuaroRo.Nop.Core.Interfaces;
using QuaroRo.Nop.Plugins.ZonableShipping.Services.Interfaces;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Services;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure.Interfaces
{
    public interface IZonableShippingServiceFactory : ICoreServiceFactory, IServiceFactory
    {
        /// <summary>
        /// Implementations decide how the returned shipping service is built.
        /// </summary>
        IZonableShippingService CreateZonableShippingService();
        /// <summary>
        /// Create a Measurement Service
        /// </summary>
        /// <returns>The measurement service</returns>
        IMeasureService CreateMeasureService();
    }
}
