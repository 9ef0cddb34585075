/*
 * Tests the resource translator service: search validation, how a query becomes the
 * RepositorySearchFilter handed to the repository, page-size limits that depend on the license,
 * and how a single string resource is saved. The Repository records every filter and always
 * returns the same Result object. Localization keeps stored strings keyed by language id and
 * resource name and logs inserts and updates. Languages "1" (en) and "2" (ru) are the only ones
 * the service knows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ResourceTranslator;
using QuaroRo.Plugins.ResourceTranslator.Installation;
using QuaroRo.Plugins.ResourceTranslator.Interfaces;
using QuaroRo.Plugins.ResourceTranslator.Models;
using QuaroRo.Tests.Core;
using Xunit;

namespace QuaroRo.Tests.ResourceTranslator
{
    public class ResourceTranslatorServiceTests
    {
        private readonly Localization _localization = new();
        private readonly Repository _repository = new();
        private readonly Language _en = NewLanguage("1", "en");
        private readonly Language _ru = NewLanguage("2", "ru");

        private static Language NewLanguage(string id, string code) => new Language { Id = new Identity(id), UniqueSeoCode = code };

        /// <summary>
        /// Each call builds a new service over the same repository and localization, so filters and
        /// writes accumulate across calls within one test.
        /// </summary>
        private ResourceTranslatorService Service(bool licensed) => new TestService(_repository, _localization, new KeywordActivities(),
            new FixedLicensePlugin(licensed), new SilentLogger(), new FixedLanguages(_en, _ru));

        /// <summary>
        /// Count is the requested page size, 10 by default.
        /// </summary>
        private ResourceSearchQuery Query(Language source, Language destination, int count = 10) =>
            new ResourceSearchQuery { SourceLanguage = source, DestinationLanguage = destination, Count = count };

        [Fact]
        public void Search_RefusesMissingOrUnknownLanguages()
        {
            var service = Service(true);
            var unknown = NewLanguage("9", "de");

            Assert.Equal(PluginStringResources.ErrorInvalidQuery, service.SearchResources(null).ErrorMessage);
            // A null source language fails too; only the success flag is asserted here.
            Assert.False(service.SearchResources(Query(null, _ru)).IsSuccessful);
            Assert.Equal(PluginStringResources.ErrorSourceLanguageNotFound, service.SearchResources(Query(unknown, _ru)).ErrorMessage);
            Assert.Equal(PluginStringResources.ErrorDestinationLanguageNotFound, service.SearchResources(Query(_en, unknown)).ErrorMessage);
            // No filter was recorded, so every rejection happens before the repository is reached.
            Assert.Empty(_repository.Filters);
        }

        [Fact]
        public void Search_PassesQueryToRepository_AndLimitsPageSizeWhenUnlicensed()
        {
            var query = Query(_en, _ru, 100);
            query.StartAt = 40;
            query.PrimaryFilter = PrimaryFilter.SecondResourceNotTranslated;
            query.SourceFilter = new SearchFilter { Value = "Admin" };

            var result = Service(false).SearchResources(query);

            Assert.True(result.IsSuccessful);
            // The repository's result object is returned as the content itself.
            Assert.Same(_repository.Result, result.Content);
            var filter = _repository.Filters.Single();
            // StartAt passes through unchanged, while an unlicensed request for 100 rows is cut to
            // 30.
            Assert.Equal((40, 30), (filter.StartAt, filter.Take));
            // The query's source filter is wrapped, not copied: the same instance sits inside
            // filter.SourceFilter.
            Assert.Same(query.SourceFilter, filter.SourceFilter.Filter);
            // No destination filter was given, so its wrapper reports an empty value; the source
            // wrapper, which holds "Admin", does not.
            Assert.True(filter.DestinationFilter.ValueIsEmpty);
            Assert.False(filter.SourceFilter.ValueIsEmpty || filter.OnlySameValues || filter.IsLicensed);

            // Unlicensed: small sizes are raised to 5; licensed: sizes pass, below 5 become 52.
            Service(false).SearchResources(Query(_en, _ru, 3));
            Service(true).SearchResources(Query(_en, _ru, 100));
            Service(true).SearchResources(Query(_en, _ru, 3));
            // Skip(1) drops the filter from the first search, leaving the three page-size checks
            // in call order.
            Assert.Equal(new[] { 5, 100, 52 }, _repository.Filters.Skip(1).Select(f => f.Take));
        }

        [Fact]
        public void Update_StoresNewAndChangedValues_SkipsUnchanged_ThenFailsAtHiddenActivityTexts()
        {
            // The stored Russian "Admin.Save" already has id "7" and the same value that the first
            // update sends.
            _localization.Stored[("2", "Admin.Save")] = new LocaleStringResource("Admin.Save", "Сохранить") { Id = "7" };
            var service = Service(false);

            Assert.True(service.UpdateResource(_ru, new LocaleStringResource("Admin.Save", "Сохранить")).IsSuccessful);
            // An unchanged value writes nothing and returns success without reaching the activity
            // step, which is why this call does not throw.
            Assert.Empty(_localization.Writes);

            // New and changed values are written; the activity step then reads the hidden
            // activity texts (PluginStringResources), which are not shipped.
            var insert = Record.Exception(() => service.UpdateResource(_ru, new LocaleStringResource("Admin.Cancel", "Отмена")));
            var update = Record.Exception(() => service.UpdateResource(_ru, new LocaleStringResource("Admin.Save", "Записать")));

            // Both writes land before the failure: "Admin.Cancel" has no stored row and is
            // inserted, and "Admin.Save" differs from "Сохранить" and is updated.
            Assert.Equal(new[] { "Insert 2 Admin.Cancel=Отмена", "Update 2 Admin.Save=Записать" }, _localization.Writes);
            foreach (var exception in new[] { insert, update })
            {
                // The NotSupportedException is raised inside a type initializer, so it arrives
                // wrapped; GetBaseException unwraps it to the innermost exception.
                Assert.IsType<TypeInitializationException>(exception);
                Assert.IsType<NotSupportedException>(exception.GetBaseException());
            }
        }

        private class TestService : ResourceTranslatorService
        {
            public TestService(IResourceTranslatorRepository repository, ILocalizationService localization, ICustomerActivityService activities,
                IPlugin plugin, ILogger logger, ILanguageService languages)
                : base(repository, localization, activities, plugin, logger, languages, null)
            {
            }
        }

        private class Repository : IResourceTranslatorRepository
        {
            public readonly List<RepositorySearchFilter> Filters = new();
            public readonly SearchResult Result = new();

            public SearchResult Search(RepositorySearchFilter filter)
            {
                Filters.Add(filter);
                return Result;
            }
        }

        private class Localization : EchoLocalization
        {
            /// <summary>
            /// A missing key makes GetResource return null through GetValueOrDefault, and the
            /// service then inserts the resource as new.
            /// </summary>
            public readonly Dictionary<(string, string), LocaleStringResource> Stored = new();
            public readonly List<string> Writes = new();

            public override LocaleStringResource GetResource(Language language, string resourceName) => Stored.GetValueOrDefault((language.Id.GetId(), resourceName));
            public override void InsertResource(Language language, LocaleStringResource r) => Writes.Add($"Insert {language.Id.GetId()} {r.ResourceName}={r.ResourceValue}");
            public override void UpdateResource(Language language, LocaleStringResource r) => Writes.Add($"Update {language.Id.GetId()} {r.ResourceName}={r.ResourceValue}");
        }
    }
}
