using System.Linq;
using QuaroRo.Plugins.Core.Base;
using QuaroRo.Plugins.PropertyTranslator;
using QuaroRo.Plugins.PropertyTranslator.Interfaces;
using QuaroRo.Plugins.PropertyTranslator.Models;
using Nop.Core.Data;
using Nop.Core.Domain.Localization;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.Implementation
{
    /// <summary>
    /// Reads and writes the localized properties of the host's entities. A search pairs the value
    /// of an entity property in the source language with its value in the destination language.
    /// </summary>
    public class PropertyTranslatorRepository : IPropertyTranslatorRepository<StringPropertyResource>
    {
        private readonly IRepository<LocalizedProperty> _localizedPropertyRepository;
        private readonly IIdentityConvertor<int> _identityConvertor;

        public PropertyTranslatorRepository(
            IRepository<LocalizedProperty> localizedPropertyRepository,
            IIdentityConvertor<int> identityConvertor)
        {
            _localizedPropertyRepository = localizedPropertyRepository;
            _identityConvertor = identityConvertor;
        }

        /// <summary>
        /// One row per entity property that has a value in either language; the filters, the order
        /// and the paging run in the database, and TotalCount counts the rows before paging.
        /// </summary>
        public SearchResult<StringPropertyResource> Search(RepositorySearchFilter filter)
        {
            var sourceLanguageId = _identityConvertor.FromIdentity(filter.SourceLanguage.Id);
            var destinationLanguageId = _identityConvertor.FromIdentity(filter.DestinationLanguage.Id);

            var sources = _localizedPropertyRepository.TableNoTracking.Where(p => p.LanguageId == sourceLanguageId);
            var destinations = _localizedPropertyRepository.TableNoTracking.Where(p => p.LanguageId == destinationLanguageId);

            // The keys of both languages, so a property that has a value only in the destination
            // language is found too.
            var keys = sources.Select(p => new { p.EntityId, p.LocaleKeyGroup, p.LocaleKey })
                .Union(destinations.Select(p => new { p.EntityId, p.LocaleKeyGroup, p.LocaleKey }));

            var pairs = from key in keys
                        join source in sources on key equals new { source.EntityId, source.LocaleKeyGroup, source.LocaleKey } into sourceGroup
                        from source in sourceGroup.DefaultIfEmpty()
                        join destination in destinations on key equals new { destination.EntityId, destination.LocaleKeyGroup, destination.LocaleKey } into destinationGroup
                        from destination in destinationGroup.DefaultIfEmpty()
                        select new PropertyPair
                        {
                            EntityId = key.EntityId,
                            Group = key.LocaleKeyGroup,
                            Name = key.LocaleKey,
                            Source = source,
                            SourceValue = source.LocaleValue,
                            DestinationValue = destination.LocaleValue
                        };

            pairs = ApplyFilter(pairs, filter.SourceFilter, true);
            pairs = ApplyFilter(pairs, filter.DestinationFilter, false);

            if (filter.OnlySameValues)
            {
                pairs = pairs.Where(p => p.SourceValue == p.DestinationValue);
            }

            var result = new SearchResult<StringPropertyResource>();
            result.TotalCount = pairs.Count();

            var page = Order(pairs, filter.Order)
                .Skip(filter.StartAt)
                .Take(filter.Take)
                .ToList();

            foreach (var pair in page)
            {
                result.Resources.Add(new StringPropertyResource(pair.Source)
                {
                    Id = _identityConvertor.ToIdentity(pair.Source?.Id ?? 0),
                    EntityId = _identityConvertor.ToIdentity(pair.EntityId),
                    Group = pair.Group,
                    PropertyName = pair.Name,
                    Value = pair.SourceValue,
                    DestinationResourceValue = pair.DestinationValue,
                    LanguageId = filter.SourceLanguage.Id
                });
            }

            return result;
        }

        /// <summary>
        /// All stored values of one property of one entity, in every language.
        /// </summary>
        public PropertyTranslationsResult<StringPropertyResource> GetPropertyTranslations(PropertyQuery query)
        {
            var entityId = _identityConvertor.FromIdentity(query.EntityId);

            var properties = _localizedPropertyRepository.Table
                .Where(p => p.EntityId == entityId && p.LocaleKeyGroup == query.ObjectName && p.LocaleKey == query.PropertyName)
                .ToList();

            return new PropertyTranslationsResult<StringPropertyResource>
            {
                Resources = properties.Select(p => new StringPropertyResource(p)
                {
                    Id = _identityConvertor.ToIdentity(p.Id),
                    EntityId = _identityConvertor.ToIdentity(p.EntityId),
                    Group = p.LocaleKeyGroup,
                    PropertyName = p.LocaleKey,
                    Value = p.LocaleValue,
                    LanguageId = _identityConvertor.ToIdentity(p.LanguageId)
                }).ToList()
            };
        }

        public void InsertResource(EntityProperties entity, LocaleResource localeResource)
        {
            _localizedPropertyRepository.Insert(new LocalizedProperty
            {
                EntityId = _identityConvertor.FromIdentity(entity.EntityId),
                LocaleKeyGroup = entity.Group,
                LocaleKey = entity.Name,
                LanguageId = _identityConvertor.FromIdentity(localeResource.LanguageId),
                LocaleValue = localeResource.Text
            });
        }

        /// <summary>
        /// dbLocale is a row read by GetPropertyTranslations, which keeps the stored property.
        /// </summary>
        public void UpdateResource(EntityProperties entity, LocaleResource localeResource, StringPropertyResource dbLocale)
        {
            var localizedProperty = dbLocale.NopSourceLocalizedProperty;
            localizedProperty.LocaleValue = localeResource.Text;
            _localizedPropertyRepository.Update(localizedProperty);
        }

        public void DeleteResource(EntityProperties entity, LocaleResource localeResource, StringPropertyResource dbLocale)
        {
            _localizedPropertyRepository.Delete(dbLocale.NopSourceLocalizedProperty);
        }

        /// <summary>
        /// Keeps the rows whose value in one language matches the value filter: the text filter
        /// when it has a value, and a missing or empty value when ValueIsEmpty is set.
        /// </summary>
        private static IQueryable<PropertyPair> ApplyFilter(IQueryable<PropertyPair> pairs, ValueSearchFilter valueFilter, bool source)
        {
            if (valueFilter == null)
            {
                return pairs;
            }

            var text = valueFilter.Filter?.Value;
            if (!string.IsNullOrEmpty(text))
            {
                if (valueFilter.Filter.Operation == MatchOperation.StartWith)
                {
                    pairs = source
                        ? pairs.Where(p => p.SourceValue.StartsWith(text))
                        : pairs.Where(p => p.DestinationValue.StartsWith(text));
                }
                else
                {
                    pairs = source
                        ? pairs.Where(p => p.SourceValue.Contains(text))
                        : pairs.Where(p => p.DestinationValue.Contains(text));
                }
            }

            if (valueFilter.ValueIsEmpty)
            {
                pairs = source
                    ? pairs.Where(p => p.SourceValue == null || p.SourceValue == "")
                    : pairs.Where(p => p.DestinationValue == null || p.DestinationValue == "");
            }

            return pairs;
        }

        /// <summary>
        /// Value sorts by the source value; any other column sorts by entity name, property name
        /// and entity id.
        /// </summary>
        private static IQueryable<PropertyPair> Order(IQueryable<PropertyPair> pairs, ResultOrder order)
        {
            var descending = order?.OrderDirection == OrderDirection.Desc;

            if (order?.OrderBy == OrderBy.Value)
            {
                return descending
                    ? pairs.OrderByDescending(p => p.SourceValue).ThenBy(p => p.EntityId)
                    : pairs.OrderBy(p => p.SourceValue).ThenBy(p => p.EntityId);
            }

            return descending
                ? pairs.OrderByDescending(p => p.Group).ThenByDescending(p => p.Name).ThenByDescending(p => p.EntityId)
                : pairs.OrderBy(p => p.Group).ThenBy(p => p.Name).ThenBy(p => p.EntityId);
        }

        /// <summary>
        /// An entity property with its values in the source and the destination language.
        /// </summary>
        private class PropertyPair
        {
            public int EntityId { get; set; }

            public string Group { get; set; }

            public string Name { get; set; }

            public LocalizedProperty Source { get; set; }

            public string SourceValue { get; set; }

            public string DestinationValue { get; set; }
        }
    }
}
