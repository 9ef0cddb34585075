// Stand-in for the host program: configures services, the plugins' start-ups and registrars, the database and the MVC pipeline.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Configuration;
using Nop.Core.Data;
using Nop.Core.Domain.Media;
using Nop.Core.Infrastructure;
using Nop.Core.Infrastructure.DependencyManagement;
using Nop.Data;
using Nop.Services.Catalog;
using Nop.Services.Configuration;
using Nop.Services.Customers;
using Nop.Services.Directory;
using Nop.Services.Events;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Plugins;
using Nop.Services.Security;
using Nop.Services.Shipping;
using Nop.Services.Stores;
using Nop.Web.Framework;
using Nop.Web.Framework.Infrastructure;
using Nop.Web.Framework.Infrastructure.Extensions;

namespace Nop.Web
{
    /// <summary>
    /// Represents startup class of application
    /// </summary>
    public class Startup
    {
        private readonly IConfiguration _configuration;
        private readonly IWebHostEnvironment _webHostEnvironment;

        private NopConfig _nopConfig;
        private PluginsInfo _pluginsInfo;
        private ITypeFinder _typeFinder;
        private IList<INopStartup> _startups;

        public Startup(IConfiguration configuration, IWebHostEnvironment webHostEnvironment)
        {
            _configuration = configuration;
            _webHostEnvironment = webHostEnvironment;
        }

        /// <summary>
        /// Add services to the application and configure service provider; runs the plugins' start-ups in the order of their Order
        /// </summary>
        public void ConfigureServices(IServiceCollection services)
        {
            _nopConfig = _configuration.GetSection("Nop").Get<NopConfig>() ?? new NopConfig();
            var connection = new SqliteConnectionStringBuilder(_nopConfig.DataConnectionString);
            if (!Path.IsPathRooted(connection.DataSource))
                connection.DataSource = Path.Combine(_webHostEnvironment.ContentRootPath, connection.DataSource);
            Directory.CreateDirectory(Path.GetDirectoryName(connection.DataSource));
            _nopConfig.DataConnectionString = connection.ToString();
            services.AddSingleton(_nopConfig);

            _pluginsInfo = PluginLoader.LoadPlugins(AppContext.BaseDirectory, Path.Combine(_webHostEnvironment.ContentRootPath, "App_Data", "plugins.json"));
            services.AddSingleton(_pluginsInfo);

            var pluginAssemblies = _pluginsInfo.PluginDescriptors.Where(d => d.ReferencedAssembly != null).Select(d => d.ReferencedAssembly).Distinct().ToList();
            _typeFinder = new AppDomainTypeFinder(new[] { typeof(BaseEntity).Assembly, typeof(Startup).Assembly }.Concat(pluginAssemblies));

            services.AddHttpContextAccessor();
            services.AddMemoryCache();
            services.AddControllersWithViews(options => options.Filters.Add<FluentValidationFilter>())
                .ConfigureApplicationPartManager(manager =>
                {
                    // the plugins' controllers, view components and compiled views
                    foreach (var assembly in pluginAssemblies)
                        foreach (var part in ApplicationPartFactory.GetApplicationPartFactory(assembly).GetApplicationParts(assembly))
                            manager.ApplicationParts.Add(part);
                });
            services.AddDbContext<NopObjectContext>(options => options.UseSqlServerWithLazyLoading(services), ServiceLifetime.Scoped, ServiceLifetime.Singleton);

            _startups = PluginLoader.CreateInstances<INopStartup>(_pluginsInfo, _typeFinder, startup => startup.Order);
            foreach (var startup in _startups)
                PluginLoader.Run(_pluginsInfo, startup, () => startup.ConfigureServices(services, _configuration));
        }

        /// <summary>
        /// Registers the host's services, then runs the plugins' dependency registrars in the order of their Order
        /// </summary>
        public void ConfigureContainer(ContainerBuilder builder)
        {
            builder.Register(context => context.Resolve<NopObjectContext>()).As<IDbContext>().InstancePerLifetimeScope();
            builder.RegisterGeneric(typeof(EfRepository<>)).As(typeof(IRepository<>)).InstancePerLifetimeScope();
            builder.RegisterType<MemoryCacheManager>().As<IStaticCacheManager>().SingleInstance();
            builder.RegisterInstance(_typeFinder).As<ITypeFinder>().SingleInstance();

            builder.RegisterType<WebHelper>().As<IWebHelper>().InstancePerLifetimeScope();
            builder.RegisterType<WebWorkContext>().As<IWorkContext>().InstancePerLifetimeScope();
            builder.RegisterType<WebStoreContext>().As<IStoreContext>().InstancePerLifetimeScope();
            builder.RegisterType<SettingService>().As<ISettingService>().InstancePerLifetimeScope();
            builder.RegisterType<NopLanguageService>().As<ILanguageService>().InstancePerLifetimeScope();
            builder.RegisterType<NopLocalizationService>().As<ILocalizationService>().InstancePerLifetimeScope();
            builder.RegisterType<NopLogger>().As<ILogger>().InstancePerLifetimeScope();
            builder.RegisterType<NopCustomerActivityService>().As<ICustomerActivityService>().InstancePerLifetimeScope();
            builder.RegisterType<EventPublisher>().As<IEventPublisher>().SingleInstance();
            builder.RegisterType<CustomerService>().As<ICustomerService>().InstancePerLifetimeScope();
            builder.RegisterType<CountryService>().As<ICountryService>().InstancePerLifetimeScope();
            builder.RegisterType<StateProvinceService>().As<IStateProvinceService>().InstancePerLifetimeScope();
            builder.RegisterType<CurrencyService>().As<ICurrencyService>().InstancePerLifetimeScope();
            builder.RegisterType<NopMeasureService>().As<IMeasureService>().InstancePerLifetimeScope();
            builder.RegisterType<PictureService>().As<IPictureService>().InstancePerLifetimeScope();
            builder.RegisterType<NopStoreService>().As<IStoreService>().InstancePerLifetimeScope();
            builder.RegisterType<NopPermissionService>().As<IPermissionService>().InstancePerLifetimeScope();
            builder.RegisterType<PluginService>().As<IPluginService>().InstancePerLifetimeScope();
            builder.RegisterType<NotificationService>().As<INotificationService>().InstancePerLifetimeScope();
            builder.RegisterType<PriceCalculationService>().As<IPriceCalculationService>().InstancePerLifetimeScope();
            builder.RegisterType<ShippingService>().As<IShippingService>().InstancePerLifetimeScope();
            builder.RegisterType<AdminMenu>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterSource(new SettingsSource());

            foreach (var registrar in PluginLoader.CreateInstances<IDependencyRegistrar>(_pluginsInfo, _typeFinder, r => r.Order))
                PluginLoader.Run(_pluginsInfo, registrar, () => registrar.Register(builder, _typeFinder, _nopConfig));
        }

        /// <summary>
        /// Creates and seeds the database on first start, then configures the HTTP request pipeline
        /// </summary>
        public void Configure(IApplicationBuilder application)
        {
            EngineContext.Initialize(application.ApplicationServices);

            using (var scope = application.ApplicationServices.CreateScope())
            {
                if (scope.ServiceProvider.GetRequiredService<NopObjectContext>().Database.EnsureCreated())
                    InstallationService.InstallData(scope.ServiceProvider);
            }

            application.UseRouting();

            foreach (var startup in _startups)
                PluginLoader.Run(_pluginsInfo, startup, () => startup.Configure(application));

            application.UseEndpoints(endpoints =>
            {
                endpoints.MapGet("/", context =>
                {
                    context.Response.Redirect("/Admin/Plugin/List");
                    return System.Threading.Tasks.Task.CompletedTask;
                });
                endpoints.MapGet("/images/{id:int}", async context =>
                {
                    var picture = context.RequestServices.GetRequiredService<IPictureService>().GetPictureById(Convert.ToInt32(context.Request.RouteValues["id"]));
                    if (picture?.PictureBinary == null)
                    {
                        context.Response.StatusCode = StatusCodes.Status404NotFound;
                        return;
                    }

                    context.Response.ContentType = picture.MimeType;
                    await context.Response.Body.WriteAsync(picture.PictureBinary.BinaryData);
                });
                endpoints.MapControllerRoute("areaRoute", "{area:exists}/{controller=Home}/{action=Index}/{id?}");
                endpoints.MapControllerRoute("default", "{controller=Home}/{action=Index}/{id?}");
            });
        }
    }
}
