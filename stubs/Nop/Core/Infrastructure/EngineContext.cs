// Stand-in for the host (Nop.*): access to the singleton engine.
namespace Nop.Core.Infrastructure
{
    /// <summary>
    /// Provides access to the singleton instance of the Nop engine
    /// </summary>
    public static class EngineContext
    {
        private static readonly NopEngine _engine = new NopEngine();

        /// <summary>
        /// Gets the singleton Nop engine used to access Nop services
        /// </summary>
        public static IEngine Current => _engine;

        /// <summary>
        /// Gives the engine the host's root service provider
        /// </summary>
        public static void Initialize(System.IServiceProvider serviceProvider)
        {
            _engine.ServiceProvider = serviceProvider;
        }
    }
}
