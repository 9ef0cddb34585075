/*
 * Checks the property translator's repository against localized-property rows in a temporary host
 * database. The rows hold English (1) and German (2) values of product and category names and
 * descriptions, including a German-only product, an English-only one and an empty German
 * description. Each test instance gets a fresh database from the constructor and drops it in
 * Dispose, so no test sees another's writes. Searches go through one helper that fills a default
 * filter and lets the test change it, and results are printed as
 * group.entity.property=source|destination for comparison.
 */
using System;
using System.Linq;
using Nop.Core.Domain.Localization;
using QuaroRo.Nop.Core.Services;
using QuaroRo.Nop.Plugins.PropertyTranslator;
using QuaroRo.Nop.Plugins.PropertyTranslator.Implementation;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.PropertyTranslator;
using QuaroRo.Plugins.PropertyTranslator.Models;
using QuaroRo.Tests.NopCore;
using Xunit;
using Language = QuaroRo.Plugins.Core.Models.Language;

namespace QuaroRo.Tests.NopPropertyTranslator
{
    /// <summary>
    /// The property translator's repository over the host database (a temporary SQLite file).
    /// </summary>
    public sealed class PropertyTranslatorRepositoryTests : IDisposable
    {
        private readonly NopCoreDatabase _database = new NopCoreDatabase();
        private readonly PropertyTranslatorRepository _repository;

        public PropertyTranslatorRepositoryTests()
        {
            // Eight rows pair into five properties: Product.1.Name in both languages,
            // Product.2.Name only in English, Product.3.Name only in German, Category.1.Name with
            // the same value twice, and Product.1.ShortDescription whose German value is empty.
            _database.Repository<LocalizedProperty>().Insert(new[]
            {
                Property(1, "Product", 1, "Name", "Chair"), Property(2, "Product", 1, "Name", "Stuhl"),
                Property(1, "Product", 2, "Name", "Table"),
                Property(2, "Product", 3, "Name", "Lampe"),
                Property(1, "Category", 1, "Name", "Furniture"), Property(2, "Category", 1, "Name", "Furniture"),
                Property(1, "Product", 1, "ShortDescription", "Comfortable chair"), Property(2, "Product", 1, "ShortDescription", "")
            });
            _repository = new PropertyTranslatorRepository(_database.Repository<LocalizedProperty>(), new IdentityConvertor());
        }

        public void Dispose()
        {
            _database.Dispose();
        }

        private static LocalizedProperty Property(int languageId, string group, int entityId, string key, string value) => new LocalizedProperty
        {
            LanguageId = languageId, LocaleKeyGroup = group, EntityId = entityId, LocaleKey = key, LocaleValue = value
        };

        /// <summary>
        /// Defaults are English as source, German as destination, a page of 10 that holds all five
        /// pairs, and order by name; configure runs last and may overwrite any of them.
        /// </summary>
        private SearchResult<StringPropertyResource> Search(Action<RepositorySearchFilter> configure)
        {
            var filter = new RepositorySearchFilter
            {
                SourceLanguage = new Language { Id = new Identity("1") },
                DestinationLanguage = new Language { Id = new Identity("2") },
                Take = 10,
                Order = new ResultOrder { OrderBy = OrderBy.Name }
            };
            configure(filter);
            return _repository.Search(filter);
        }

        /// <summary>
        /// A missing value and an empty one both print as nothing, so "Table|" stands for the
        /// absent German row and "Comfortable chair|" for the empty one.
        /// </summary>
        private static string[] Rows(SearchResult<StringPropertyResource> result) =>
            result.Resources.Select(r => $"{r.Group}.{r.EntityId}.{r.PropertyName}={r.Value}|{r.DestinationResourceValue}").ToArray();

        [Fact]
        public void Search_PairsBothLanguages_OrdersAndPages()
        {
            // The expected order puts every Name before ShortDescription, and within Name puts
            // Category before Product and entity 1 before 2 and 3. Product.3.Name has no English
            // value but still appears, paired from the German side.
            var all = Search(f => { });
            Assert.Equal(5, all.TotalCount);
            Assert.Equal(new[]
            {
                "Category.1.Name=Furniture|Furniture", "Product.1.Name=Chair|Stuhl", "Product.2.Name=Table|",
                "Product.3.Name=|Lampe", "Product.1.ShortDescription=Comfortable chair|"
            }, Rows(all));
            // Every row carries the source language id, even Product.3, whose only stored row is
            // German.
            Assert.All(all.Resources, r => Assert.Equal("1", r.LanguageId.GetId()));

            // StartAt skips one pair and Take keeps two, while TotalCount still counts all five
            // matches.
            var page = Search(f => { f.StartAt = 1; f.Take = 2; });
            Assert.Equal(5, page.TotalCount);
            Assert.Equal(new[] { "Product.1.Name=Chair|Stuhl", "Product.2.Name=Table|" }, Rows(page));

            // Descending by source value, the pair with no English value comes last, as null.
            var byValue = Search(f => f.Order = new ResultOrder { OrderBy = OrderBy.Value, OrderDirection = OrderDirection.Desc });
            Assert.Equal(new[] { "Table", "Furniture", "Comfortable chair", "Chair", null }, byValue.Resources.Select(r => r.Value));
        }

        [Fact]
        public void Search_FiltersValuesEmptyValuesAndSameValues()
        {
            // Without an operation the source filter matches inside the value: "able" finds both
            // "Table" and "Comfortable chair".
            Assert.Equal(new[] { "Product.2.Name=Table|", "Product.1.ShortDescription=Comfortable chair|" },
                Rows(Search(f => f.SourceFilter = new ValueSearchFilter { Filter = new SearchFilter { Value = "able" } })));
            // StartWith "Ch" matches "Chair" but not "Comfortable chair".
            Assert.Equal(new[] { "Product.1.Name=Chair|Stuhl" },
                Rows(Search(f => f.SourceFilter = new ValueSearchFilter { Filter = new SearchFilter { Value = "Ch", Operation = MatchOperation.StartWith } })));

            // ValueIsEmpty counts both a missing German row (Product.2) and an empty German value
            // (the description) as untranslated.
            var untranslated = Search(f => f.DestinationFilter = new ValueSearchFilter { ValueIsEmpty = true });
            Assert.Equal(2, untranslated.TotalCount);
            Assert.Equal(new[] { "Product.2.Name=Table|", "Product.1.ShortDescription=Comfortable chair|" }, Rows(untranslated));

            // Only the category pair has equal values on both sides.
            Assert.Equal(new[] { "Category.1.Name=Furniture|Furniture" }, Rows(Search(f => f.OnlySameValues = true)));
        }

        [Fact]
        public void Writes_InsertUpdateAndDeleteLocalizedProperties()
        {
            // Identifies Product 1's Name. The writes below take it together with the resource to
            // write and, for update and delete, the stored row read here.
            var entity = new EntityProperties { EntityId = new Identity("1"), Group = "Product", Name = "Name" };
            var stored = _repository.GetPropertyTranslations(new PropertyQuery { EntityId = entity.EntityId, ObjectName = "Product", PropertyName = "Name" }).Resources;
            Assert.Equal(new[] { "1=Chair", "2=Stuhl" }, stored.Select(r => $"{r.LanguageId.GetId()}={r.Value}").OrderBy(s => s));

            // Update turns the German row into "Sessel", delete removes the English "Chair" row,
            // and insert adds a German "Tisch" for product 2, which had only English.
            _repository.UpdateResource(entity, new LocaleResource { LanguageId = new Identity("2"), Text = "Sessel" }, stored.Single(r => r.Value == "Stuhl"));
            _repository.DeleteResource(entity, new LocaleResource { LanguageId = new Identity("1") }, stored.Single(r => r.Value == "Chair"));
            _repository.InsertResource(new EntityProperties { EntityId = new Identity("2"), Group = "Product", Name = "Name" },
                new LocaleResource { LanguageId = new Identity("2"), Text = "Tisch" });

            // A separate context reads what reached the database. Rows print as
            // language.entity.key=value, ordered by entity and then language, so product 1 is left
            // with only its German row.
            using var check = _database.CreateContext();
            Assert.Equal(new[] { "2.1.Name=Sessel", "1.2.Name=Table", "2.2.Name=Tisch", "2.3.Name=Lampe" }, check.Set<LocalizedProperty>()
                .Where(p => p.LocaleKeyGroup == "Product" && p.LocaleKey == "Name")
                .OrderBy(p => p.EntityId).ThenBy(p => p.LanguageId).Select(p => $"{p.LanguageId}.{p.EntityId}.{p.LocaleKey}={p.LocaleValue}").ToArray());
        }
    }
}
