/*
 * Registers services with Microsoft's container at startup. It adds transient FluentValidation
 * validators for the provider and delivery-date view models, and the plugin's object context on
 * SQL Server with lazy loading.
 */
using QuaroRo.Nop.Plugins.ZonableShipping.Data;
using QuaroRo.Nop.Plugins.ZonableShipping.ViewModels;
using QuaroRo.Nop.Plugins.ZonableShipping.ViewModels.Validators;
using FluentValidation;
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Nop.Core.Infrastructure;
using Nop.Web.Framework.Infrastructure.Extensions;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure
{
    public class ZonableShippingStartup : INopStartup
    {
        public ZonableShippingStartup()
        {

        }

        public int Order => 312;

        /// <summary>
        /// Nothing is added to the request pipeline; only service registration happens here.
        /// </summary>
        public void Configure(IApplicationBuilder application)
        {

        }

        public void ConfigureServices(IServiceCollection services, IConfiguration configuration)
        {
            services.AddTransient<IValidator<ShippingProviderViewModel>, ShippingProviderValidator>();
            services.AddTransient<IValidator<DeliveryDatesViewModel>, DeliveryDatesValidator>();

            // The context is scoped while its options are singleton, so one configured option set
            // feeds a new context in each scope.
            services.AddDbContext<ZonableShippingObjectContext>(options => options.UseSqlServerWithLazyLoading(services), ServiceLifetime.Scoped, ServiceLifetime.Singleton);
        }
    }
}
