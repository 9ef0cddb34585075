using System;
using System.Collections.Generic;
using System.IO;
using Autofac;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Data;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.Localization;
using Nop.Data;
using Nop.Services.Catalog;
using Nop.Services.Configuration;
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
using QuaroRo.Nop.Core.Models;
using QuaroRo.Nop.Core.Services;
using QuaroRo.Nop.Plugins.ZonableShipping;
using QuaroRo.Nop.Plugins.ZonableShipping.Controllers;
using QuaroRo.Nop.Plugins.ZonableShipping.Data;
using QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure;
using QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure.Interfaces;
using QuaroRo.Plugins.Core.Base;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Repositories;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Services;
using QuaroRo.Plugins.ZonableShipping.Services;
using QuaroRo.Tests.Core;
using QuaroRo.Tests.NopCore;

namespace QuaroRo.Tests.NopZonableShipping
{
    /// <summary>
    /// The host's services over a temporary SQLite file (one administrator, store, language, country
    /// with a state, currency and weight unit), wired by the plugin's own registrar, with the plugin
    /// installed through its setup service. The factory is the test's licensed one.
    /// </summary>
    internal sealed class ZonableShippingHost : IDisposable
    {
        private readonly TemporaryDatabase _database = new TemporaryDatabase("zonable-");
        private readonly IContainer _container;

        public ZonableShippingHost()
        {
            var connectionString = _database.ConnectionString;
            var builder = new ContainerBuilder();
            builder.Register(c => new NopObjectContext(new DbContextOptionsBuilder<NopObjectContext>().UseLazyLoadingProxies().UseSqlite(connectionString).Options)).AsSelf().As<IDbContext>().InstancePerLifetimeScope();
            builder.Register(c => new ZonableShippingObjectContext(new DbContextOptionsBuilder<ZonableShippingObjectContext>().UseLazyLoadingProxies().UseSqlite(connectionString).Options)).AsSelf().InstancePerLifetimeScope();
            builder.RegisterGeneric(typeof(EfRepository<>)).As(typeof(IRepository<>)).InstancePerLifetimeScope();
            builder.RegisterInstance(new MemoryCacheManager(new MemoryCache(new MemoryCacheOptions()))).As<IStaticCacheManager>();
            builder.RegisterInstance(new HttpContextAccessor()).As<IHttpContextAccessor>();
            builder.RegisterInstance(new PluginService(new PluginsInfo(Path.Combine(_database.Folder, "plugins.json")), null)).As<IPluginService>();
            foreach (var (type, service) in new[]
            {
                (typeof(WebWorkContext), typeof(IWorkContext)), (typeof(WebStoreContext), typeof(IStoreContext)), (typeof(WebHelper), typeof(IWebHelper)),
                (typeof(SettingService), typeof(ISettingService)), (typeof(NopLanguageService), typeof(global::Nop.Services.Localization.ILanguageService)),
                (typeof(NopLocalizationService), typeof(global::Nop.Services.Localization.ILocalizationService)), (typeof(NopLogger), typeof(global::Nop.Services.Logging.ILogger)),
                (typeof(NopCustomerActivityService), typeof(global::Nop.Services.Logging.ICustomerActivityService)), (typeof(EventPublisher), typeof(IEventPublisher)),
                (typeof(CountryService), typeof(ICountryService)), (typeof(StateProvinceService), typeof(IStateProvinceService)), (typeof(CurrencyService), typeof(ICurrencyService)),
                (typeof(NopMeasureService), typeof(global::Nop.Services.Directory.IMeasureService)), (typeof(PictureService), typeof(IPictureService)),
                (typeof(NopStoreService), typeof(global::Nop.Services.Stores.IStoreService)), (typeof(NopPermissionService), typeof(global::Nop.Services.Security.IPermissionService)),
                (typeof(PriceCalculationService), typeof(IPriceCalculationService)), (typeof(ShippingService), typeof(IShippingService)),
                (typeof(IdentityConvertor), typeof(IIdentityConvertor<int>)), (typeof(RecordingNotifications), typeof(INotificationService))
            })
                builder.RegisterType(type).As(service).InstancePerLifetimeScope();
            builder.RegisterInstance(new CatalogSettings());
            builder.RegisterInstance(new LocalizationSettings());
            builder.RegisterInstance(new CurrencySettings { PrimaryStoreCurrencyId = 1 });
            builder.RegisterInstance(new MeasureSettings { BaseWeightId = 1 });

            new DependencyRegistrar().Register(builder, null, null);
            builder.RegisterType<LicensedServiceFactory>().As<IZonableShippingServiceFactory>().InstancePerLifetimeScope();
            builder.RegisterType<ZonableShippingNopPlugin>();
            builder.RegisterType<ZonableShippingController>();
            _container = builder.Build();

            using (var scope = _container.BeginLifetimeScope())
            {
                var context = scope.Resolve<NopObjectContext>();
                context.Database.EnsureCreated();
                var role = new CustomerRole { Name = "Administrators", Active = true, IsSystemRole = true, SystemName = SystemCustomerRoleNames.Administrators };
                var admin = new Customer { Username = "admin", Active = true, CustomerGuid = Guid.NewGuid(), CreatedOnUtc = DateTime.UtcNow };
                admin.CustomerCustomerRoleMappings.Add(new CustomerCustomerRoleMapping { Customer = admin, CustomerRole = role });
                context.AddRange(new Language { Name = "English", LanguageCulture = "en-US", UniqueSeoCode = "en", Published = true },
                    new global::Nop.Core.Domain.Stores.Store { Name = "Main", Url = "http://localhost/" }, role, admin,
                    new Country { Name = "Germany", TwoLetterIsoCode = "DE", AllowsShipping = true, Published = true },
                    new Currency { Name = "Euro", CurrencyCode = "EUR", Rate = 1, Published = true },
                    new MeasureWeight { Name = "kilogram(s)", SystemKeyword = "kg", Ratio = 1 });
                context.SaveChanges();
                context.Add(new StateProvince { CountryId = 1, Name = "Bavaria", Abbreviation = "BY", Published = true });
                context.SaveChanges();

                scope.Resolve<IZonableShippingServiceFactory>().CreateSetupService().Install();
            }

            Scope = _container.BeginLifetimeScope();
        }

        public ILifetimeScope Scope { get; private set; }

        /// <summary>
        /// A new scope, as a new request gets.
        /// </summary>
        public ILifetimeScope NewScope()
        {
            Scope.Dispose();
            return Scope = _container.BeginLifetimeScope();
        }

        public ZonableShippingController Controller()
        {
            var controller = Scope.Resolve<ZonableShippingController>();
            controller.ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext() };
            return controller;
        }

        public void Dispose()
        {
            Scope.Dispose();
            _container.Dispose();
            _database.Dispose();
        }
    }

    /// <summary>
    /// The plugin's factory, except that its zonable shipping and setup services get the test's
    /// licensed plugin.
    /// </summary>
    internal sealed class LicensedServiceFactory : ZonableShippingServiceFactory, IZonableShippingServiceFactory
    {
        private readonly IZonableShippingRepository _repository;
        private readonly ZonableShippingObjectContext _context;

        public LicensedServiceFactory(global::Nop.Services.Logging.ICustomerActivityService customerActivityService, global::Nop.Services.Localization.ILanguageService languageService,
            global::Nop.Services.Localization.ILocalizationService localizationService, IZonableShippingRepository repository, IStaticCacheManager cacheManager,
            global::Nop.Services.Logging.ILogger logger, IRepository<LocalizedProperty> localizedPropertyRepository, IWorkContext workContext, IPictureService pictureService,
            IPluginService pluginService, global::Nop.Services.Stores.IStoreService storeService, IRepository<global::Nop.Core.Domain.Stores.StoreMapping> storeMappingRepository,
            CatalogSettings catalogSettings, IEventPublisher eventPublisher, IStoreContext storeContext, ISettingService settingService,
            global::Nop.Services.Security.IPermissionService permissionService, ICountryService countryService, IStateProvinceService stateProvinceService,
            LocalizationSettings localizationSettings, global::Nop.Services.Directory.IMeasureService measureService, MeasureSettings measureSettings, ZonableShippingObjectContext context)
            : base(customerActivityService, languageService, localizationService, repository, cacheManager, logger, localizedPropertyRepository, workContext, pictureService,
                pluginService, storeService, storeMappingRepository, catalogSettings, eventPublisher, storeContext, settingService, permissionService, countryService,
                stateProvinceService, localizationSettings, measureService, measureSettings, context)
        {
            _repository = repository;
            _context = context;
        }

        IZonableShippingService IZonableShippingServiceFactory.CreateZonableShippingService() =>
            new ZonableShippingService(new FixedLicensePlugin(true), CreateLocalizationService(), _repository, CreateCustomerActivityService(), CreateLogger(),
                CreateRegionService(), CreateStoreService(), new CurrentContext { CurrentUser = "admin", StoreId = new QuaroRo.Plugins.Core.Models.Identity("1") }, CreateLicenseService());

        public override ISetupService CreateSetupService() =>
            new ZonableShippingQuaroRoSetupService(new FixedLicensePlugin(true), CreateCustomerActivityService(), CreateLocalizationService(), CreatePermissionService(),
                CreatePluginPermissions(), CreateResourceService(), _repository, CreateLocalizationItemService(), CreateStoreService(), _context);
    }

    internal sealed class RecordingNotifications : INotificationService
    {
        public List<string> Errors { get; } = new List<string>();

        public void SuccessNotification(string message, bool encode = true)
        {
        }

        public void ErrorNotification(string message, bool encode = true) => Errors.Add(message);
    }
}
