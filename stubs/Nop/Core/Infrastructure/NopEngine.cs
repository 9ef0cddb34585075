// Stand-in for the host (Nop.*): IEngine over the host's service provider.
using System;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace Nop.Core.Infrastructure
{
    /// <summary>
    /// Represents the engine; the host sets ServiceProvider when it configures the application
    /// </summary>
    public class NopEngine : IEngine
    {
        /// <summary>
        /// Gets or sets the root service provider of the host
        /// </summary>
        public IServiceProvider ServiceProvider { get; set; }

        protected IServiceProvider GetServiceProvider()
        {
            var accessor = ServiceProvider?.GetService<IHttpContextAccessor>();
            return accessor?.HttpContext?.RequestServices ?? ServiceProvider;
        }

        public T Resolve<T>() where T : class
        {
            return (T)Resolve(typeof(T));
        }

        public object Resolve(Type type)
        {
            var serviceProvider = GetServiceProvider() ?? throw new InvalidOperationException("The engine has no service provider yet");
            return serviceProvider.GetRequiredService(type);
        }
    }
}
