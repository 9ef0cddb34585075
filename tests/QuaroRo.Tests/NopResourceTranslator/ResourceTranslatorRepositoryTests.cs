/*
 * Tests the resource translator repository's search over a locale string resource table seeded
 * with English (1) and German (2) rows. Each test instance gets its own temporary database from
 * the constructor, and Dispose drops it. The Filter helper builds a search with defaults and lets
 * the test adjust it before the search runs. Names reduces a result to its resource names, so
 * membership and order can be compared directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nop.Core.Domain.Localization;
using QuaroRo.Nop.Core.Services;
using QuaroRo.Nop.Plugins.ResourceTranslator;
using QuaroRo.Nop.Plugins.ResourceTranslator.Implementation;
using QuaroRo.Plugins.ResourceTranslator;
using QuaroRo.Plugins.ResourceTranslator.Models;
using QuaroRo.Tests.NopCore;
using Xunit;

namespace QuaroRo.Tests.NopResourceTranslator
{
    /// <summary>
    /// The translator's repository over the host's resource table on a temporary SQLite file:
    /// English (1) and German (2), with names found in both, in one only, and an empty value.
    /// </summary>
    public sealed class ResourceTranslatorRepositoryTests : IDisposable
    {
        private readonly NopCoreDatabase _database = new NopCoreDatabase();
        private readonly ResourceTranslatorRepository _repository;
        /// <summary>
        /// Turns the language ids 1 and 2 into the Identity values that the filter takes.
        /// </summary>
        private readonly IdentityConvertor _convertor = new IdentityConvertor();

        public ResourceTranslatorRepositoryTests()
        {
            var resources = _database.Repository<LocaleStringResource>();
            // Seven names: the four App. names and Menu.Open exist in both languages, App.Same
            // with equal values and App.EmptyDe with an empty German value; En.Only exists only in
            // English and De.Only only in German.
            foreach (var (language, name, value) in new[]
            {
                (1, "App.Name", "Shop"), (1, "App.Title", "Title"), (1, "App.Same", "OK"), (1, "Menu.Open", "Open"), (1, "En.Only", "English only"), (1, "App.EmptyDe", "Value"),
                (2, "App.Name", "Laden"), (2, "App.Title", "Titel"), (2, "App.Same", "OK"), (2, "Menu.Open", "Öffnen"), (2, "De.Only", "Nur deutsch"), (2, "App.EmptyDe", "")
            })
                resources.Insert(new LocaleStringResource { LanguageId = language, ResourceName = name, ResourceValue = value });

            // The same table repository is passed for both repository parameters.
            _repository = new ResourceTranslatorRepository(resources, resources, _convertor);
        }

        private RepositorySearchFilter Filter(Action<RepositorySearchFilter> configure = null)
        {
            // Take 50 is above the seven names, so unless a test sets paging, every match comes
            // back in one page.
            var filter = new RepositorySearchFilter
            {
                SourceLanguage = new QuaroRo.Plugins.Core.Models.Language { Id = _convertor.ToIdentity(1) },
                DestinationLanguage = new QuaroRo.Plugins.Core.Models.Language { Id = _convertor.ToIdentity(2) },
                Take = 50,
                Order = new ResultOrder { OrderBy = OrderBy.Name }
            };
            // Without configure the defaults stand: English to German, ordered by name ascending.
            configure?.Invoke(filter);
            return filter;
        }

        private List<string> Names(RepositorySearchFilter filter) => _repository.Search(filter).Resources.Select(r => r.Name).ToList();

        [Fact]
        public void PairsBothLanguagesByName()
        {
            var result = _repository.Search(Filter());

            // Twelve rows give seven pairs: a name present in both languages becomes one row, and
            // a name found in only one language still counts.
            Assert.Equal(7, result.TotalCount);
            Assert.Equal(new[] { "App.EmptyDe", "App.Name", "App.Same", "App.Title", "De.Only", "En.Only", "Menu.Open" }, result.Resources.Select(r => r.Name));
            var pairs = result.Resources.ToDictionary(r => r.Name);
            Assert.Equal(("Shop", "Laden"), (pairs["App.Name"].Value, pairs["App.Name"].DestinationResourceValue));
            // A name missing in a language gives null on that side, not an empty string.
            Assert.Equal(((string)null, "Nur deutsch"), (pairs["De.Only"].Value, pairs["De.Only"].DestinationResourceValue));
            Assert.Equal(("English only", (string)null), (pairs["En.Only"].Value, pairs["En.Only"].DestinationResourceValue));
        }

        [Fact]
        public void FiltersSelectTheMatchingPairs()
        {
            // Name matching ignores case: "open" finds "Menu.Open" and "app." finds the App.
            // names.
            Assert.Equal(new[] { "Menu.Open" }, Names(Filter(f => f.NameFilter = new SearchFilter { Value = "open", Operation = MatchOperation.Contains })));
            Assert.Equal(new[] { "App.EmptyDe", "App.Name", "App.Same", "App.Title" }, Names(Filter(f => f.NameFilter = new SearchFilter { Value = "app.", Operation = MatchOperation.StartWith })));
            // StartWith tests the start of the whole name, so "Name" misses "App.Name".
            Assert.Empty(Names(Filter(f => f.NameFilter = new SearchFilter { Value = "Name", Operation = MatchOperation.StartWith })));
            // The source filter looks only at English values: "itl" is in "Title" but not in the
            // German "Titel".
            Assert.Equal(new[] { "App.Title" }, Names(Filter(f => f.SourceFilter = new ValueSearchFilter { Filter = new SearchFilter { Value = "itl" } })));
            Assert.Equal(new[] { "De.Only" }, Names(Filter(f => f.DestinationFilter = new ValueSearchFilter { Filter = new SearchFilter { Value = "nur", Operation = MatchOperation.StartWith } })));
            Assert.Equal(new[] { "De.Only" }, Names(Filter(f => f.SourceFilter = new ValueSearchFilter { ValueIsEmpty = true })));
            // An empty destination covers both the empty German value of App.EmptyDe and the
            // missing German row of En.Only.
            Assert.Equal(new[] { "App.EmptyDe", "En.Only" }, Names(Filter(f => f.DestinationFilter = new ValueSearchFilter { ValueIsEmpty = true })));
            Assert.Equal(new[] { "App.Same" }, Names(Filter(f => f.OnlySameValues = true)));
        }

        [Fact]
        public void OrdersThenPagesAndCountsAllMatches()
        {
            // Name descending gives Menu.Open, En.Only, De.Only, App.Title, App.Same, App.Name,
            // App.EmptyDe. StartAt 2 skips two and Take 2 keeps De.Only and App.Title, while
            // TotalCount stays 7.
            var page = _repository.Search(Filter(f => { f.Order.OrderDirection = OrderDirection.Desc; f.StartAt = 2; f.Take = 2; }));
            Assert.Equal(7, page.TotalCount);
            Assert.Equal(new[] { "De.Only", "App.Title" }, page.Resources.Select(r => r.Name));

            var app = new SearchFilter { Value = "App.", Operation = MatchOperation.StartWith };
            // By German value ascending the order is "", Laden, OK, Titel, so the empty value
            // sorts first.
            Assert.Equal(new[] { "App.EmptyDe", "App.Name", "App.Same", "App.Title" },
                Names(Filter(f => { f.NameFilter = app; f.Order.OrderBy = OrderBy.DestinationValue; })));
            // By English value descending the order is Value, Title, Shop, OK.
            Assert.Equal(new[] { "App.EmptyDe", "App.Title", "App.Name", "App.Same" },
                Names(Filter(f => { f.NameFilter = app; f.Order.OrderBy = OrderBy.Value; f.Order.OrderDirection = OrderDirection.Desc; })));
            // OrderBy.Default is expected to give the order in which the English rows were
            // inserted.
            Assert.Equal(new[] { "App.Name", "App.Title", "App.Same", "App.EmptyDe" },
                Names(Filter(f => { f.NameFilter = app; f.Order.OrderBy = OrderBy.Default; })));
        }

        public void Dispose()
        {
            _database.Dispose();
        }
    }
}
