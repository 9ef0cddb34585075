// Stand-in for the host (Nop.*): resolves services from the host container.
namespace Nop.Core.Infrastructure
{
    /// <summary>
    /// Classes implementing this interface can serve as a portal for the various services composing the engine
    /// </summary>
    public interface IEngine
    {
        /// <summary>
        /// Resolve dependency (from the current request's scope when there is one)
        /// </summary>
        T Resolve<T>() where T : class;
    }
}
