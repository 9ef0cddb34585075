/*
 * Starts the host application for zonable shipping tests, registers test classes as the plugin's
 * service factory and notification service, and installs the plugin before any test call. It hands
 * out a current Autofac lifetime scope: controllers and the plugin are resolved from it, and
 * NewScope replaces it to stand in for a new request. LicensedServiceFactory builds the same
 * services as the plugin's factory, except that the shipping and setup services get a
 * FixedLicensePlugin. RecordingNotifications keeps error messages so a test can check that none
 * were raised.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Autofac;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Data;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.Localization;
using Nop.Services.Configuration;
using Nop.Services.Directory;
using Nop.Services.Events;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Plugins;
using QuaroRo.Nop.Core.Models;
using QuaroRo.Nop.Plugins.ZonableShipping;
using QuaroRo.Nop.Plugins.ZonableShipping.Controllers;
using QuaroRo.Nop.Plugins.ZonableShipping.Data;
using QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure;
using QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure.Interfaces;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Repositories;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Services;
using QuaroRo.Plugins.ZonableShipping.Services;
using QuaroRo.Tests.Core;
using QuaroRo.Tests.NopCore;

namespace QuaroRo.Tests.NopZonableShipping
{
    /// <summary>
    /// The host program's own start-up over a temporary SQLite file (its seeded administrator, store,
    /// languages, countries with states - German is language 2, Germany is country 2, its first state 4 - currencies and weight
    /// units), with the plugin installed through its setup service. The factory is the test's licensed one.
    /// </summary>
    internal sealed class ZonableShippingHost : IDisposable
    {
        /// <summary>
        /// Its folder holds the SQLite file. It is disposed last, after the host.
        /// </summary>
        private readonly TemporaryDatabase _database = new TemporaryDatabase("zonable-");
        private readonly IHost _host;
        /// <summary>
        /// The root container, from which every Scope is begun.
        /// </summary>
        private readonly ILifetimeScope _container;

        public ZonableShippingHost()
        {
            // The test factory and notifications are registered per lifetime scope, so each scope
            // has its own instances. The plugin and controller are registered so they can be
            // resolved directly.
            _host = _database.BuildHost(builder =>
            {
                builder.RegisterType<LicensedServiceFactory>().As<IZonableShippingServiceFactory>().InstancePerLifetimeScope();
                builder.RegisterType<RecordingNotifications>().As<INotificationService>().InstancePerLifetimeScope();
                builder.RegisterType<ZonableShippingNopPlugin>();
                builder.RegisterType<ZonableShippingController>();
            });
            _host.Start();
            _container = _host.Services.GetRequiredService<ILifetimeScope>();

            // The install runs through the test factory's setup service in a scope of its own,
            // which is disposed before tests get theirs.
            using (var scope = _container.BeginLifetimeScope())
            {
                scope.Resolve<IZonableShippingServiceFactory>().CreateSetupService().Install();
            }

            Scope = _container.BeginLifetimeScope();
        }

        /// <summary>
        /// Replaced by NewScope and disposed by it or by Dispose, so anything resolved from an
        /// earlier scope belongs to a disposed scope.
        /// </summary>
        public ILifetimeScope Scope { get; private set; }

        /// <summary>
        /// A new scope, as a new request gets.
        /// </summary>
        public ILifetimeScope NewScope()
        {
            // The old scope is disposed first, together with what was resolved from it, including
            // its RecordingNotifications list.
            Scope.Dispose();
            return Scope = _container.BeginLifetimeScope();
        }

        /// <summary>
        /// An in-memory client for the test server. Its requests go through the host's pipeline
        /// with their own request scopes, not Scope.
        /// </summary>
        public HttpClient Client() => _host.GetTestClient();

        public ZonableShippingController Controller()
        {
            // The controller is registered without a lifetime, so each call resolves a new
            // instance with fresh ModelState.
            var controller = Scope.Resolve<ZonableShippingController>();
            // A plain HttpContext gives the controller a Request whose Form a test can set.
            controller.ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext() };
            return controller;
        }

        public void Dispose()
        {
            // Disposal runs in reverse of creation: scope, host, then the database the host used.
            Scope.Dispose();
            _host.Dispose();
            _database.Dispose();
        }
    }

    /// <summary>
    /// The plugin's factory, except that its zonable shipping and setup services get the test's
    /// licensed plugin.
    /// </summary>
    internal sealed class LicensedServiceFactory : ZonableShippingServiceFactory, IZonableShippingServiceFactory
    {
        /// <summary>
        /// Kept for the two services this class builds itself; the base receives the same objects.
        /// </summary>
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

        /// <summary>
        /// This is an explicit interface implementation: only calls made through
        /// IZonableShippingServiceFactory get this service, while calls on the class type reach the
        /// base method. The current context names the user "admin" and the store "1".
        /// </summary>
        IZonableShippingService IZonableShippingServiceFactory.CreateZonableShippingService() =>
            new ZonableShippingService(new FixedLicensePlugin(true), CreateLocalizationService(), _repository, CreateCustomerActivityService(), CreateLogger(),
                CreateRegionService(), CreateStoreService(), new CurrentContext { CurrentUser = "admin", StoreId = new QuaroRo.Plugins.Core.Models.Identity("1") }, CreateLicenseService());

        /// <summary>
        /// An override, so every caller gets this setup service, including the Install call in the
        /// host's constructor.
        /// </summary>
        public override ISetupService CreateSetupService() =>
            new ZonableShippingQuaroRoSetupService(new FixedLicensePlugin(true), CreateCustomerActivityService(), CreateLocalizationService(), CreatePermissionService(),
                CreatePluginPermissions(), CreateResourceService(), _repository, CreateLocalizationItemService(), CreateStoreService(), _context);
    }

    internal sealed class RecordingNotifications : INotificationService
    {
        /// <summary>
        /// There is one list per lifetime scope, because the class is registered per scope.
        /// </summary>
        public List<string> Errors { get; } = new List<string>();

        /// <summary>
        /// Success messages are dropped; only errors are kept.
        /// </summary>
        public void SuccessNotification(string message, bool encode = true)
        {
        }

        public void ErrorNotification(string message, bool encode = true) => Errors.Add(message);
    }
}
