/*
 * Drives the resource translator plugin over HTTP through an in-memory test host. A request with
 * equal languages is refused, and a search fixes the rows and sort that the CSV export then
 * writes. The exported bytes are posted back as an import. Seeding goes through the host's
 * permission and localization services in a scope of its own before any request. A last scope
 * checks through the localization service that the import changed the stored values and rows in no
 * way.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Nop.Core.Domain.Localization;
using QuaroRo.Nop.Plugins.ResourceTranslator.Installation;
using QuaroRo.Tests.NopCore;
using Xunit;

namespace QuaroRo.Tests.NopResourceTranslator
{
    public class ResourceTranslatorCsvTests
    {
        /// <summary>
        /// Through the host (temporary SQLite file, seeded English and Deutsch): a search stores the
        /// grid's query, the export writes its rows as CSV, and importing that file back changes
        /// nothing. The plugin's install stops on hidden data, so the state it would leave is
        /// arranged here: the plugin listed as installed (its folder holds the export) and its
        /// permission granted to administrators.
        /// </summary>
        [Fact]
        public async Task SearchExportImport_RoundTripsTheRows()
        {
            using var database = new TemporaryDatabase("quaroro-translator-");
            // The plugin list is written before the host is built, so the start-up reads it.
            Directory.CreateDirectory(Path.Combine(database.Folder, "App_Data"));
            File.WriteAllText(Path.Combine(database.Folder, "App_Data", "plugins.json"), "[\"QuaroRo.Nop.Plugins.ResourceTranslator\"]");
            using var host = database.BuildHost();
            await host.StartAsync();
            using (var scope = host.Services.CreateScope())
            {
                scope.ServiceProvider.GetRequiredService<global::Nop.Services.Security.IPermissionService>().InstallPermissions(new ResourceTranslatorPluginPermissions());
                var localization = scope.ServiceProvider.GetRequiredService<global::Nop.Services.Localization.ILocalizationService>();
                // Test.Quote exists in both languages, with quotes and a semicolon in the English
                // value. Test.OnlyEn exists only in English and Test.Plain only in German.
                foreach (var (language, name, value) in new[] { (1, "Test.Quote", "Say \"hi\"; now"), (2, "Test.Quote", "Sag \"hallo\""), (1, "Test.OnlyEn", "English only"), (2, "Test.Plain", "Nur") })
                    localization.InsertLocaleStringResource(new LocaleStringResource { LanguageId = language, ResourceName = name, ResourceValue = value });
            }

            var client = host.GetTestClient();
            // With source and destination both 1, the reply is expected to carry a non-null errors
            // value.
            var sameLanguages = await client.PostAsync("/Admin/ResourceTranslator/GetResources", new StringContent(
                "{\"SourceLanguageId\":1,\"DestinationLanguageId\":1,\"ShowMatchCondition\":\"All\",\"skip\":0,\"pageSize\":10}", Encoding.UTF8, "application/json"));
            using (var refused = JsonDocument.Parse(await sameLanguages.Content.ReadAsStringAsync()))
                Assert.NotEqual(JsonValueKind.Null, refused.RootElement.GetProperty("errors").ValueKind);

            // This is the grid search that the export reuses. It sorts by the English column
            // ascending and keeps names starting with "Test.", which matches the three seeded
            // names.
            var search = await client.PostAsync("/Admin/ResourceTranslator/GetResources", new StringContent(
                "{\"SourceLanguageId\":1,\"DestinationLanguageId\":2,\"ShowMatchCondition\":\"All\",\"skip\":0,\"pageSize\":10,\"sort\":[{\"field\":\"firstResource\",\"dir\":\"asc\"}]," +
                "\"filter\":{\"filters\":[{\"field\":\"resourceName\",\"operator\":\"startswith\",\"value\":\"Test.\"}]}}", Encoding.UTF8, "application/json"));
            using (var found = JsonDocument.Parse(await search.Content.ReadAsStringAsync()))
                Assert.Equal(3, found.RootElement.GetProperty("total").GetInt32());

            // The export keeps the grid's sort (English value, ascending).
            var csv = await client.GetByteArrayAsync("/Admin/ResourceTranslator/GetAsCsv?delimiter=2&onlyCurrentPage=false");
            // Columns are the name, then German (destination), then English (source). Test.Plain
            // sorts first because its English value is missing. Values holding quotes, spaces or
            // the delimiter are wrapped in quotes with inner quotes doubled, while "Nur" stays
            // bare. The byte order mark, any \r and empty lines are stripped, so only the rows
            // themselves are compared.
            Assert.Equal(new[]
            {
                "ResourceName;Deutsch;English",
                "Test.Plain;Nur;",
                "Test.OnlyEn;;\"English only\"",
                "Test.Quote;\"Sag \"\"hallo\"\"\";\"Say \"\"hi\"\"; now\""
            }, Encoding.UTF8.GetString(csv).TrimStart('\uFEFF').Split('\n').Select(line => line.TrimEnd('\r')).Where(line => line.Length > 0));

            // The exported file goes back unchanged, with the same languages and delimiter as the
            // export.
            var import = await client.PostAsync("/Admin/ResourceTranslator/ImportResources", new MultipartFormDataContent
            {
                { new ByteArrayContent(csv), "importFile", "resources.csv" },
                { new StringContent("1"), "sourceLanguageId" },
                { new StringContent("2"), "destinationLanguageId" },
                { new StringContent("2"), "delimiter" }
            });
            using (var imported = JsonDocument.Parse(await import.Content.ReadAsStringAsync()))
            {
                // Success shows as a null errors value, and total counts the three rows read from
                // the file.
                Assert.Equal(JsonValueKind.Null, imported.RootElement.GetProperty("errors").ValueKind);
                Assert.Equal(3, imported.RootElement.GetProperty("total").GetInt32());
            }

            using (var scope = host.Services.CreateScope())
            {
                var localization = scope.ServiceProvider.GetRequiredService<global::Nop.Services.Localization.ILocalizationService>();
                // The German value read back from the quoted CSV field matches the seeded one
                // exactly.
                Assert.Equal("Sag \"hallo\"", localization.GetLocaleStringResourceByName("Test.Quote", 2, false).ResourceValue);
                // Empty cells import nothing: no German row appears for Test.OnlyEn and no English
                // row for Test.Plain.
                Assert.Null(localization.GetLocaleStringResourceByName("Test.OnlyEn", 2, false));
                Assert.Null(localization.GetLocaleStringResourceByName("Test.Plain", 1, false));
            }

            // Stops the host before the using declarations dispose it, and then the database.
            await host.StopAsync();
        }
    }
}
