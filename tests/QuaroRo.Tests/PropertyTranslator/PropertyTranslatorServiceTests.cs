/*
 * Tests that the generic property translator service turns a batch of per-language texts into the
 * right insert, update and delete calls, and that its search rejects bad queries before any
 * repository call. The recording Repository returns whatever Stored holds and logs each write as a
 * string, so tests can assert on the exact sequence of calls. The service is built with
 * FixedLicensePlugin(false) and knows languages "1" and "2" only. Activity keywords are collected
 * so tests can count them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.PropertyTranslator;
using QuaroRo.Plugins.PropertyTranslator.Installation;
using QuaroRo.Plugins.PropertyTranslator.Interfaces;
using QuaroRo.Plugins.PropertyTranslator.Models;
using QuaroRo.Tests.Core;
using Xunit;

namespace QuaroRo.Tests.PropertyTranslator
{
    public class PropertyTranslatorServiceTests
    {
        /// <summary>
        /// These fields are fresh for each test, because xUnit creates a new class instance for
        /// every test method. Each test sets Stored, then reads Writes and Query.
        /// </summary>
        private readonly Repository _repository = new();
        private readonly KeywordActivities _activities = new();

        private PropertyTranslatorService<Resource> Service() => new TestService(_repository, new EchoLocalization(), _activities,
            new FixedLicensePlugin(false), new SilentLogger(), new FixedLanguages("1", "2"));

        /// <summary>
        /// Every update targets entity "5", group "Product" and property "Name". Each tuple becomes
        /// one LocaleResource, in input order.
        /// </summary>
        private static UpdateLocales Update(params (string Language, string Text)[] locales) => new UpdateLocales
        {
            EntityProperties = new EntityProperties { EntityId = new Identity("5"), Group = "Product", Name = "Name" },
            Locales = locales.Select(l => new LocaleResource { LanguageId = new Identity(l.Language), Text = l.Text }).ToList()
        };

        [Fact]
        public void Update_InsertsUpdatesAndDeletesPerLanguage_SkipsUnchanged()
        {
            _repository.Stored = new PropertyTranslationsResult<Resource>
            {
                Resources = new List<Resource> { new("1", "Chair"), new("2", "Stuhl"), new("3", "Chaise") }
            };

            // Traced against the stored rows: "1" is unchanged and skipped, "2" differs and is
            // updated, "3" is emptied and deleted, "4" has no row and is inserted, and "5" is
            // empty with no row and produces nothing.
            var result = Service().UpdateResource(Update(("1", "Chair"), ("2", "Sessel"), ("3", ""), ("4", "Silla"), ("5", "")));

            Assert.True(result.IsSuccessful);
            Assert.Equal(new[] { "Update 2 Sessel", "Delete 3", "Insert 4 Silla" }, _repository.Writes);
            // The entity's Group reaches the repository as ObjectName, and its Name as
            // PropertyName.
            Assert.Equal("5 Product Name", _repository.Query);
            // There is one activity per write; the skipped language and the no-op language log
            // nothing.
            Assert.Equal(3, _activities.Keywords.Count);
            Assert.All(_activities.Keywords, a => Assert.Equal(PropertyTranslatorCustomerActivityTypes.SystemNameUpdatedResourceConst, a));
        }

        [Fact]
        public void Update_WithNoStoredTranslations_Inserts()
        {
            // With no stored result, every non-empty locale counts as new.
            _repository.Stored = null;

            Assert.True(Service().UpdateResource(Update(("1", "Chair"))).IsSuccessful);
            Assert.Equal(new[] { "Insert 1 Chair" }, _repository.Writes);
        }

        [Fact]
        public void Search_RefusesUnknownLanguages_ThenFailsAtHiddenPageSizes()
        {
            var service = Service();
            PropertySearchQuery Query(string source, string destination) => new PropertySearchQuery
            {
                SourceLanguage = new Language { Id = new Identity(source) },
                DestinationLanguage = new Language { Id = new Identity(destination) }
            };

            // The three calls pass a null query, then an unknown source "9", then an unknown
            // destination "9"; each language is looked up among the two configured ones.
            Assert.Equal(PluginStringResources.ErrorInvalidQuery, service.SearchResources(null).ErrorMessage);
            Assert.Equal(PluginStringResources.ErrorSourceLanguageNotFound, service.SearchResources(Query("9", "2")).ErrorMessage);
            Assert.Equal(PluginStringResources.ErrorDestinationLanguageNotFound, service.SearchResources(Query("1", "9")).ErrorMessage);

            // Valid languages reach the paging, whose sizes are hidden data that is not shipped.
            Assert.Throws<NotSupportedException>(() => service.SearchResources(Query("1", "2")));
            // Filter stays null, so the repository's Search was never called.
            Assert.Null(_repository.Filter);
        }

        /// <summary>
        /// The constructor never sets Id, so it stays null; the fake repository tells rows apart
        /// only by LanguageId.
        /// </summary>
        public class Resource : IStringPropertyResource
        {
            public Resource(string languageId, string value)
            {
                LanguageId = new Identity(languageId);
                Value = value;
            }

            public Identity Id { get; set; }
            public Identity LanguageId { get; set; }
            public string Value { get; set; }
        }

        /// <summary>
        /// Exposes the base constructor and passes null as its last argument.
        /// </summary>
        private class TestService : PropertyTranslatorService<Resource>
        {
            public TestService(IPropertyTranslatorRepository<Resource> repository, ILocalizationService localization, ICustomerActivityService activities,
                IPlugin plugin, ILogger logger, ILanguageService languages)
                : base(repository, localization, activities, plugin, logger, languages, null)
            {
            }
        }

        private class Repository : IPropertyTranslatorRepository<Resource>
        {
            public PropertyTranslationsResult<Resource> Stored;
            public readonly List<string> Writes = new();
            public string Query;
            public RepositorySearchFilter Filter;

            public SearchResult<Resource> Search(RepositorySearchFilter filter)
            {
                Filter = filter;
                return new SearchResult<Resource>();
            }

            public PropertyTranslationsResult<Resource> GetPropertyTranslations(PropertyQuery query)
            {
                Query = $"{query.EntityId.GetId()} {query.ObjectName} {query.PropertyName}";
                return Stored;
            }

            /// <summary>
            /// Insert logs the incoming locale's language, while Update and Delete log the stored
            /// row's language, so the assertions also prove which stored row was matched.
            /// </summary>
            public void InsertResource(EntityProperties entity, LocaleResource r) => Writes.Add($"Insert {r.LanguageId.GetId()} {r.Text}");
            public void UpdateResource(EntityProperties entity, LocaleResource r, Resource db) => Writes.Add($"Update {db.LanguageId.GetId()} {r.Text}");
            public void DeleteResource(EntityProperties entity, LocaleResource r, Resource db) => Writes.Add($"Delete {db.LanguageId.GetId()}");
        }
    }
}
