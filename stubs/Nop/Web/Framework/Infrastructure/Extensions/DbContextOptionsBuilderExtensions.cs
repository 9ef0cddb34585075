// Stand-in for the host (Nop.*): configures a data context on the host database (SQLite here, the stand-in for SQL Server) with lazy-loading proxies.
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Nop.Core.Configuration;

namespace Nop.Web.Framework.Infrastructure.Extensions
{
    /// <summary>
    /// Represents extensions of DbContextOptionsBuilder
    /// </summary>
    public static class DbContextOptionsBuilderExtensions
    {
        /// <summary>
        /// SQL Server specific extension method for Microsoft.EntityFrameworkCore.DbContextOptionsBuilder; here it
        /// configures the SQLite database of the connection string in NopConfig, with lazy-loading proxies
        /// </summary>
        /// <param name="optionsBuilder">Database context options builder</param>
        /// <param name="services">Collection of service descriptors (holding the NopConfig instance)</param>
        public static void UseSqlServerWithLazyLoading(this DbContextOptionsBuilder optionsBuilder, IServiceCollection services)
        {
            var nopConfig = services.LastOrDefault(descriptor => descriptor.ServiceType == typeof(NopConfig))?.ImplementationInstance as NopConfig
                ?? throw new InvalidOperationException("NopConfig is not registered");

            optionsBuilder.UseLazyLoadingProxies().UseSqlite(nopConfig.DataConnectionString);
        }
    }
}
