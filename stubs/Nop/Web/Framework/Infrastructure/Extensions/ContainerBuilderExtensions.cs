// Stand-in for the host (Nop.*): registers a plugin data context (on the host database) as a named IDbContext.
using Autofac;
using Microsoft.EntityFrameworkCore;
using Nop.Data;

namespace Nop.Web.Framework.Infrastructure.Extensions
{
    /// <summary>
    /// Represents extensions of Autofac ContainerBuilder
    /// </summary>
    public static class ContainerBuilderExtensions
    {
        /// <summary>
        /// Register data context for a plugin; the context itself is added by the plugin's start-up (AddDbContext)
        /// </summary>
        /// <typeparam name="TContext">DB Context type</typeparam>
        /// <param name="builder">Builder</param>
        /// <param name="contextName">Context name</param>
        public static void RegisterPluginDataContext<TContext>(this ContainerBuilder builder, string contextName) where TContext : DbContext, IDbContext
        {
            builder.Register(context => (IDbContext)context.Resolve<TContext>()).Named<IDbContext>(contextName).InstancePerLifetimeScope();
        }
    }
}
