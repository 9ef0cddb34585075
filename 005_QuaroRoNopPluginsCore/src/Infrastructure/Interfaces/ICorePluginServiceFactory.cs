using QuaroRo.Nop.Core.Interfaces;
using QuaroRo.Plugins.Core.Interfaces.Platform;

namespace QuaroRo.Nop.Plugins.Core.Infrastructure.Interfaces
{
    /// <summary>
    /// Factory the host uses to build the core plugin's services, combining the core and platform
    /// factory contracts so one object can serve both.
    /// </summary>
    public interface ICorePluginServiceFactory : ICoreServiceFactory, IServiceFactory
    {
    }
}
