/*
 * Tests the nop adapter classes over a NopCoreDatabase, whose languages (en, then de), stores
 * (Main, then Second), plugin folder and plugin service the asserts rely on. They cover resources
 * installed for all languages and changed for one, and store limits saved and read back. Localized
 * properties must fall back to the default value. A CSV export goes to a file in the plugin folder
 * that is removed after reading. A store with no licence file must be refused. Each test disposes
 * its database through using.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Stores;
using Nop.Services.Stores;
using Nop.Web.Framework;
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Core.Models;
using QuaroRo.Nop.Core.Services;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Licensing.Models;
using QuaroRo.Tests.Core;
using Xunit;
using Identity = QuaroRo.Plugins.Core.Models.Identity;
using LocaleStringResource = QuaroRo.Plugins.Core.Models.LocaleStringResource;

namespace QuaroRo.Tests.NopCore
{
    public class NopCoreTests
    {
        private sealed class TestCsv : CsvResult
        {
            private readonly string[][] _lines;

            /// <summary>
            /// The comma delimiter and the file name export.csv are what the CSV test checks on
            /// disk and in the text.
            /// </summary>
            public TestCsv(IBlobService blobService, ILogger logger, params string[][] lines) : base(blobService, logger, new CsvSettings { Delimiter = ",", FileName = "export.csv" })
            {
                _lines = lines;
            }

            protected override string[] WriteHeaders() => new[] { "Name", "Value" };

            protected override IEnumerable<string[]> GetLineValues() => _lines;
        }

        /// <summary>
        /// The WebWorkContext gets the database's customers and languages and null for its third
        /// argument.
        /// </summary>
        private static ILogger CreateLogger(NopCoreDatabase db) =>
            new Logger(db.NopLogger, new WebWorkContext(db.Repository<Customer>(), db.NopLanguageService, null));

        [Fact]
        public void Resource_is_installed_for_every_language_and_updated_per_language()
        {
            using var db = new NopCoreDatabase();
            var convertor = new IdentityConvertor();
            var nopLocalization = new global::Nop.Services.Localization.NopLocalizationService(db.Repository<global::Nop.Core.Domain.Localization.LocaleStringResource>(), null, db.NopLogger);
            var localization = new LocalizationService(nopLocalization, db.NopLanguageService, null, convertor);
            // The adapter lists languages in the database's order, so languages[1] is de, as the
            // first assert confirms.
            var languages = new LanguageService(convertor, db.NopLanguageService).GetAllLanguages();

            // InstallResource writes Label for every language. UpdateResource then changes only
            // de, so en keeps Label.
            localization.InstallResource(new LocaleStringResource("Plugins.Test.Label", "Label"));
            localization.UpdateResource(languages[1], new LocaleStringResource("Plugins.Test.Label", "Etikett"));

            Assert.Equal(new[] { "en", "de" }, languages.Select(l => l.UniqueSeoCode));
            Assert.Equal("Label", localization.GetResource(languages[0], "Plugins.Test.Label").ResourceValue);
            Assert.Equal("Etikett", localization.GetResource(languages[1], "Plugins.Test.Label").ResourceValue);
            // Reading through the nop service with the host's own language id shows that the
            // update reached the host table.
            Assert.Equal("Etikett", nopLocalization.GetResource("Plugins.Test.Label", db.Languages[1].Id));
        }

        [Fact]
        public void Store_limits_are_saved_and_no_limit_means_all_stores()
        {
            using var db = new NopCoreDatabase();
            var stores = new StoreService(new NopStoreService(db.Repository<global::Nop.Core.Domain.Stores.Store>()), db.Repository<StoreMapping>(), null, new IdentityConvertor(), null, null, null, new TestNopDescriptor());
            // Limits item 5 to the second store, Second.
            var item = new NamedItem { Id = new Identity("5"), AvailableToStores = new List<QuaroRo.Plugins.Core.Models.Store> { stores.GetAllStores()[1] } };

            stores.SaveLimits(item);

            Assert.Equal(new[] { "Second" }, stores.LoadStoresAvailableTo(item).Select(s => s.Name));
            // Item 6 has no saved limits, so it is available in both stores.
            Assert.Equal(new[] { "Main", "Second" }, stores.LoadStoresAvailableTo(new NamedItem { Id = new Identity("6") }).Select(s => s.Name));

            // Saving an empty list removes the limits, and the item again gets both stores.
            item.AvailableToStores.Clear();
            stores.SaveLimits(item);

            Assert.Equal(2, stores.LoadStoresAvailableTo(item).Count);
        }

        [Fact]
        public void Localized_property_is_read_per_language_with_the_default_as_fallback()
        {
            using var db = new NopCoreDatabase();
            var items = new LocalizationItemService(new IdentityConvertor(), db.NopLanguageService, null, db.Repository<LocalizedProperty>(), null, NopCoreDatabase.SystemName);
            var item = new NamedItem { Id = new Identity("3"), Name = "Default" };
            // Host language ids: index 0 is en and index 1 is de.
            int english = db.Languages[0].Id, german = db.Languages[1].Id;

            // Only a German value is stored; English has none.
            items.SaveLocalizedValue(item, x => x.Name, "Standard", german);

            Assert.Equal("Standard", items.GetLocalized(item, x => x.Name, german));
            Assert.Equal("Default", items.GetLocalized(item, x => x.Name, english));
            // With returnDefaultValue false, a missing localized value gives null instead of the
            // item's own Name.
            Assert.Null(items.GetLocalized(item, x => x.Name, english, returnDefaultValue: false));

            // Removes every localized value of item 3, so German falls back to Default.
            items.DeleteItemLocalizations<NamedItem>(item.Id);

            Assert.Equal("Default", items.GetLocalized(item, x => x.Name, german));
        }

        [Fact]
        public void Csv_is_written_in_the_plugin_folder_and_removed_when_read()
        {
            using var db = new NopCoreDatabase();
            var logger = CreateLogger(db);
            var filePath = Path.Combine(db.PluginFolder, "export.csv");

            var blobs = new FileService(new TestNopDescriptor(), db.PluginService, logger);
            // The returned stream reads back the file just written. Disposing it removes the file,
            // which the assert after the block checks.
            using (var stream = new TestCsv(blobs, logger, new[] { "a", "b c" }, new[] { "x,y", "q\"z" }).WriteFile())
            {
                Assert.True(File.Exists(filePath));
                var lines = new StreamReader(stream).ReadToEnd().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
                // Values containing a space, the delimiter or a quote are quoted, with inner
                // quotes doubled: b c gives "b c", x,y gives "x,y" and q"z gives "q""z". Plain
                // values like a and the header stay unquoted.
                Assert.Equal(new[] { "Name,Value", "a,\"b c\"", "\"x,y\",\"q\"\"z\"" }, lines);
            }

            Assert.False(File.Exists(filePath));

            // A line that cannot be written fails the export; no stream over a partial file is returned.
            Assert.Throws<ArgumentNullException>(() => new TestCsv(blobs, logger, new[] { "a", "b" }, null).WriteFile());
        }

        [Fact]
        public void Plugin_without_licence_file_is_not_licensed_for_the_store_domain()
        {
            using var db = new NopCoreDatabase();
            var descriptor = new TestNopDescriptor();
            // OperationContext carries operation id 1, the plugin system name and code TT, and is
            // wrapped around the nop logger.
            var logger = new DefaultLogger(CreateLogger(db), new OperationContext(1, NopCoreDatabase.SystemName, "admin", "127.0.0.1", "TT"));
            // A new HttpContextAccessor holds no HttpContext, as outside any request.
            var storeContext = new WebStoreContext(new HttpContextAccessor(), new NopStoreService(db.Repository<global::Nop.Core.Domain.Stores.Store>()));
            var plugin = new Plugin(descriptor, db.PluginService, storeContext, null, logger, logger);

            Assert.False(plugin.IsLicenseActive());

            // No licence file in the plugin folder: refused at the loading stage.
            Assert.Equal(LicenseType.LicenseType5, LicenseCheckTests.Cached("127.0.0.1", descriptor.ProductKey).LicenseType);
        }
    }
}
