using System;
using System.Collections.Generic;
using System.IO;
using Autofac;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Hosting;
using Nop.Core;
using Nop.Core.Data;
using Nop.Data;
using Nop.Services.Plugins;
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Tests.NopCore
{
    /// <summary>
    /// The host's database on a temporary SQLite file, seeded with two languages and two stores, and
    /// one installed plugin whose folder is a temporary folder.
    /// </summary>
    internal sealed class NopCoreDatabase : IDisposable
    {
        public const string SystemName = "QuaroRo.Test";

        private readonly TemporaryDatabase _database = new TemporaryDatabase("nopcore-");
        private readonly NopObjectContext _context;

        public NopCoreDatabase()
        {
            _context = _database.CreateContext();
            _context.Database.EnsureCreated();

            Languages = new List<global::Nop.Core.Domain.Localization.Language>
            {
                new global::Nop.Core.Domain.Localization.Language { Name = "English", UniqueSeoCode = "en", Published = true, DisplayOrder = 1 },
                new global::Nop.Core.Domain.Localization.Language { Name = "Deutsch", UniqueSeoCode = "de", Published = true, DisplayOrder = 2 }
            };
            Repository<global::Nop.Core.Domain.Localization.Language>().Insert(Languages);
            Repository<global::Nop.Core.Domain.Stores.Store>().Insert(new[]
            {
                new global::Nop.Core.Domain.Stores.Store { Name = "Main", Url = "http://127.0.0.1:5000/", DisplayOrder = 1 },
                new global::Nop.Core.Domain.Stores.Store { Name = "Second", Url = "http://second.test/", DisplayOrder = 2 }
            });

            PluginFolder = Path.Combine(_database.Folder, "Plugins", SystemName);
            var pluginsInfo = new PluginsInfo(Path.Combine(_database.Folder, "plugins.json"));
            pluginsInfo.PluginDescriptors.Add(new PluginDescriptor
            {
                SystemName = SystemName,
                PluginType = typeof(QuaroRoNopPlugin),
                ManifestFile = Path.Combine(PluginFolder, "plugin.json"),
                Installed = true
            });
            PluginService = new PluginService(pluginsInfo, null);
            NopLogger = new global::Nop.Services.Logging.NopLogger(Repository<global::Nop.Core.Domain.Logging.Log>(), new HttpContextAccessor());
            NopLanguageService = new global::Nop.Services.Localization.NopLanguageService(Repository<global::Nop.Core.Domain.Localization.Language>());
        }

        public IList<global::Nop.Core.Domain.Localization.Language> Languages { get; }

        public string PluginFolder { get; }

        public IPluginService PluginService { get; }

        public global::Nop.Services.Logging.ILogger NopLogger { get; }

        public global::Nop.Services.Localization.ILanguageService NopLanguageService { get; }

        public IRepository<T> Repository<T>() where T : BaseEntity => new EfRepository<T>(_context);

        /// <summary>
        /// A context of its own, to read what the others saved.
        /// </summary>
        public NopObjectContext CreateContext() => _database.CreateContext();

        public void Dispose()
        {
            _context.Dispose();
            _database.Dispose();
        }
    }

    /// <summary>
    /// A temporary folder for the host's SQLite file; disposing clears the connection pools and removes the folder.
    /// </summary>
    internal sealed class TemporaryDatabase : IDisposable
    {
        public TemporaryDatabase(string prefix) => Folder = Directory.CreateTempSubdirectory(prefix).FullName;

        public string Folder { get; }

        public string ConnectionString => $"Data Source={Path.Combine(Folder, "nop.db")}";

        public NopObjectContext CreateContext() => new NopObjectContext(new DbContextOptionsBuilder<NopObjectContext>().UseSqlite(ConnectionString).Options);

        /// <summary>
        /// The host program on the test server, with the folder as content root and its database in App_Data;
        /// the test's registrations, if any, come after the host's and the plugins' own.
        /// </summary>
        public IHost BuildHost(Action<ContainerBuilder> configureContainer = null)
        {
            var hostBuilder = global::Nop.Web.Program.CreateHostBuilder(new[]
                {
                    "--contentRoot", Folder,
                    "--Nop:DataConnectionString", "Data Source=" + Path.Combine(Folder, "App_Data", "Nop.db")
                })
                .ConfigureWebHost(webBuilder => webBuilder.UseTestServer());
            // The host's start-up adds its container set-up while the services are configured; added then too, the test's comes after it.
            if (configureContainer != null)
                hostBuilder.ConfigureServices(services => hostBuilder.ConfigureContainer(configureContainer));
            return hostBuilder.Build();
        }

        public void Dispose()
        {
            SqliteConnection.ClearAllPools();
            Directory.Delete(Folder, true);
        }
    }

    internal sealed class TestNopDescriptor : NopBasePluginDescriptor
    {
        public override string SystemName => NopCoreDatabase.SystemName;

        public override string ProductName => "Test";

        public override string ProductKey { get; } = Guid.NewGuid().ToString();
    }

    internal sealed class NamedItem : Item, IStoreMapped
    {
        public string Name { get; set; }

        public List<QuaroRo.Plugins.Core.Models.Store> AvailableToStores { get; set; }
    }
}
