/*
 * Builds a paged, side-by-side list of localized text entries in two languages, so one language
 * can be translated against the other. Search reads both languages' rows from the single resource
 * table and pairs them by name in memory. It then narrows the pairs with the optional name, source
 * and destination filters, counts what remains, sorts it through the in-memory Order overload and
 * cuts out the requested page. The identity converter turns the filter's language ids into the int
 * LanguageId stored on each row. Nothing is cached between calls, so every search reloads both
 * languages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using QuaroRo.Plugins.Core.Base;
using QuaroRo.Nop.Plugins.ResourceTranslator.Exceptions;
using QuaroRo.Plugins.ResourceTranslator;
using QuaroRo.Plugins.ResourceTranslator.Interfaces;
using QuaroRo.Plugins.ResourceTranslator.Models;
using Nop.Core.Data;
using Nop.Core.Domain.Localization;
using Nop.Services.Localization;

namespace QuaroRo.Nop.Plugins.ResourceTranslator.Implementation
{
    public class ResourceTranslatorRepository : IResourceTranslatorRepository
    {
        /// <summary>
        /// One table holds rows for every language, and Search queries it twice, once per
        /// LanguageId.
        /// </summary>
        private readonly IRepository<LocaleStringResource> _lsrRepository;
        private readonly IIdentityConvertor<int> _identityConvertor;

        public ResourceTranslatorRepository(
            IRepository<LocaleStringResource> lsrRepository,
            IRepository<LocaleStringResource> ldsRepository,
            IIdentityConvertor<int> identityConvertor)
        {
            _lsrRepository = lsrRepository;
            _identityConvertor = identityConvertor;
        }

        /// <summary>
        /// Pairs the entries of the two languages by resource name (an entry missing in one
        /// language gives a row with an empty value on that side), filters the pairs, counts them,
        /// orders them and returns the requested page.
        /// </summary>
        public SearchResult Search(RepositorySearchFilter filter)
        {
            // FromIdentity maps the model-level language id onto the int key that is compared with
            // LanguageId below.
            var sourceLanguageId = _identityConvertor.FromIdentity(filter.SourceLanguage.Id);
            var destinationLanguageId = _identityConvertor.FromIdentity(filter.DestinationLanguage.Id);

            // Both lists are fully loaded with ToList, so the pairing, filtering, counting and
            // paging below all run in memory rather than in the database.
            var sourceResources = _lsrRepository.Table.Where(r => r.LanguageId == sourceLanguageId).ToList();
            var destinationResources = _lsrRepository.Table.Where(r => r.LanguageId == destinationLanguageId).ToList();

            // Resource names are compared without case, as the platform looks them up.
            var destinationByName = new Dictionary<string, LocaleStringResource>(StringComparer.OrdinalIgnoreCase);
            foreach (var resource in destinationResources)
            {
                // When two destination rows share a name up to case, the first one the table
                // returns is kept and later ones are ignored.
                if (!destinationByName.ContainsKey(resource.ResourceName))
                    destinationByName.Add(resource.ResourceName, resource);
            }

            var sourceNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var rows = new List<TranslatedStringResourceWithId>();
            foreach (var resource in sourceResources)
            {
                // HashSet.Add returns false for a name already seen, so a repeated source name
                // (case ignored) yields only one row, taken from the first such entry. The set is
                // also reused below to find destination-only names.
                if (!sourceNames.Add(resource.ResourceName))
                    continue;
                // On a miss TryGetValue leaves destination null, so DestinationResourceValue stays
                // null, and the row keeps the source row's Id.
                destinationByName.TryGetValue(resource.ResourceName, out var destination);
                rows.Add(new TranslatedStringResourceWithId
                {
                    Id = resource.Id,
                    Name = resource.ResourceName,
                    Value = resource.ResourceValue,
                    DestinationResourceValue = destination?.ResourceValue
                });
            }

            // Adds rows for names present only in the destination language. These carry the
            // destination row's Id and a null Value, so Ids from both languages appear together
            // when sorting by Id.
            foreach (var destination in destinationByName.Values)
            {
                if (sourceNames.Contains(destination.ResourceName))
                    continue;
                rows.Add(new TranslatedStringResourceWithId
                {
                    Id = destination.Id,
                    Name = destination.ResourceName,
                    DestinationResourceValue = destination.ResourceValue
                });
            }

            // Each active filter adds another Where, so all conditions must hold together, and
            // nothing runs until ToList below.
            IEnumerable<TranslatedStringResourceWithId> query = rows;
            if (HasValue(filter.NameFilter))
                query = query.Where(r => IsMatch(r.Name, filter.NameFilter));
            // The null-conditional access lets a missing SourceFilter count as no source text
            // filter.
            if (HasValue(filter.SourceFilter?.Filter))
                query = query.Where(r => IsMatch(r.Value, filter.SourceFilter.Filter));
            // ValueIsEmpty keeps rows whose source text is null or empty, which includes every
            // destination-only row. Combined with a source text filter it leaves no rows, because
            // IsMatch rejects null and an empty string contains no non-empty search text.
            if (filter.SourceFilter != null && filter.SourceFilter.ValueIsEmpty)
                query = query.Where(r => string.IsNullOrEmpty(r.Value));
            if (HasValue(filter.DestinationFilter?.Filter))
                query = query.Where(r => IsMatch(r.DestinationResourceValue, filter.DestinationFilter.Filter));
            // The same rule applies on the destination side, so rows with no destination entry
            // have null here and pass.
            if (filter.DestinationFilter != null && filter.DestinationFilter.ValueIsEmpty)
                query = query.Where(r => string.IsNullOrEmpty(r.DestinationResourceValue));
            // Keeps rows whose non-empty source text equals the destination text exactly, using an
            // ordinal, case-sensitive comparison. For example, Value "Save" with destination
            // "Save" passes, but destination "save" does not.
            if (filter.OnlySameValues)
                query = query.Where(r => !string.IsNullOrEmpty(r.Value) && string.Equals(r.Value, r.DestinationResourceValue));

            // Materializing before ordering makes TotalCount the number of all matching rows,
            // independent of StartAt and Take.
            var filtered = query.ToList();
            // filtered is a List, so overload resolution picks the IEnumerable Order below, and a
            // null Order falls back to a freshly constructed ResultOrder. Skip with a zero or
            // negative StartAt returns from the first row.
            var page = Order(filtered, filter.Order ?? new ResultOrder()).Skip(filter.StartAt);
            // A Take of zero or less means no page limit. For example, 25 matches with StartAt 20
            // and Take 10 give 5 rows and a TotalCount of 25.
            if (filter.Take > 0)
                page = page.Take(filter.Take);

            var result = new SearchResult { TotalCount = filtered.Count };
            result.Resources.AddRange(page);
            return result;
        }

        /// <summary>
        /// A null filter or an empty search text means that field is not filtered.
        /// </summary>
        private static bool HasValue(SearchFilter searchFilter)
        {
            return searchFilter != null && !string.IsNullOrEmpty(searchFilter.Value);
        }

        /// <summary>
        /// A null value never matches, so a text filter drops rows lacking that side. StartWith
        /// tests a prefix and any other Operation tests a substring, both ignoring case:
        /// "Admin.Orders" matches "admin" either way, while "orders" matches only as a substring.
        /// </summary>
        private static bool IsMatch(string value, SearchFilter searchFilter)
        {
            if (value == null)
                return false;
            return searchFilter.Operation == MatchOperation.StartWith
                ? value.StartsWith(searchFilter.Value, StringComparison.OrdinalIgnoreCase)
                : value.IndexOf(searchFilter.Value, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public Expression<Func<LocaleStringResource, bool>> TestMethod(LocaleStringResource resource)
        {
            var param = Expression.Parameter(typeof(LocaleStringResource), "p");
            Expression isResource = Expression.Constant(resource!=null);
            var lambda = Expression.Lambda<Func<LocaleStringResource, bool>>(isResource, param);
            return lambda;
        }

        private IQueryable<TranslatedStringResourceWithId> Order(IQueryable<TranslatedStringResourceWithId> query, ResultOrder order)
        {
            switch (order.OrderBy)
            {
                // Value sorts by the source text.
                case OrderBy.Value:
                    if (order.OrderDirection == OrderDirection.Desc)
                    {
                        var param = Expression.Parameter(typeof(TranslatedStringResourceWithId), "p");
                        var body = Expression.Property(param, typeof(TranslatedStringResource).GetProperty("Value").GetGetMethod());
                        var lambda = Expression.Lambda<Func<TranslatedStringResourceWithId, string>>(body, param);
                        return query.OrderByDescending(lambda);
                    }
                    else
                    {
                        var param = Expression.Parameter(typeof(TranslatedStringResourceWithId), "p");
                        var body = Expression.Property(param, typeof(TranslatedStringResource).GetProperty("Value").GetGetMethod());
                        var lambda = Expression.Lambda<Func<TranslatedStringResourceWithId, string>>(body, param);
                        return query.OrderBy(lambda);
                    }
                    
                // Name sorts by the entry key.
                case OrderBy.Name:
                    if (order.OrderDirection == OrderDirection.Desc)
                    {
                        var param = Expression.Parameter(typeof(TranslatedStringResourceWithId), "p");
                        var body = Expression.Property(param, typeof(TranslatedStringResource).GetProperty("Name").GetGetMethod());
                        var lambda = Expression.Lambda<Func<TranslatedStringResourceWithId, string>>(body, param);
                        return query.OrderByDescending(lambda);
                    }
                    else
                    {
                        var param = Expression.Parameter(typeof(TranslatedStringResourceWithId), "p");
                        var body = Expression.Property(param, typeof(TranslatedStringResource).GetProperty("Name").GetGetMethod());
                        var lambda = Expression.Lambda<Func<TranslatedStringResourceWithId, string>>(body, param);
                        return query.OrderBy(lambda);
                    }
                    
                // DestinationValue sorts by the destination text.
                case OrderBy.DestinationValue:
                    if (order.OrderDirection == OrderDirection.Desc)
                    {
                        var param = Expression.Parameter(typeof(TranslatedStringResourceWithId), "p");
                        var body = Expression.Property(param, typeof(TranslatedStringResource).GetProperty("DestinationResourceValue").GetGetMethod());
                        var lambda = Expression.Lambda<Func<TranslatedStringResourceWithId, string>>(body, param);
                        return query.OrderByDescending(lambda);
                    }
                    else
                    {
                        var param = Expression.Parameter(typeof(TranslatedStringResourceWithId), "p");
                        var body = Expression.Property(param, typeof(TranslatedStringResource).GetProperty("DestinationResourceValue").GetGetMethod());
                        var lambda = Expression.Lambda<Func<TranslatedStringResourceWithId, string>>(body, param);
                        return query.OrderBy(lambda);
                    }

                // Default and any other column value fall back to sorting by Id, so an unknown
                // column still returns ordered results rather than throwing.
                default:
                    if (order.OrderDirection == OrderDirection.Desc)
                    {
                        var param = Expression.Parameter(typeof(TranslatedStringResourceWithId), "p");
                        var body = Expression.Property(param, typeof(TranslatedStringResourceWithId).GetProperty("Id").GetGetMethod());
                        var lambda = Expression.Lambda<Func<TranslatedStringResourceWithId, int>>(body, param);
                        return query.OrderByDescending(lambda);
                    }
                    else
                    {
                        var param = Expression.Parameter(typeof(TranslatedStringResourceWithId), "p");
                        var body = Expression.Property(param, typeof(TranslatedStringResourceWithId).GetProperty("Id").GetGetMethod());
                        var lambda = Expression.Lambda<Func<TranslatedStringResourceWithId, int>>(body, param);
                        return query.OrderBy(lambda);
                    }
                    
            }
        }

        /// <summary>
        /// Sorts with LINQ to objects using the default string comparer, so null values come first
        /// when ascending. The sort is stable, so ties keep pairing order, with source rows before
        /// destination-only rows. Any OrderBy value other than the three text columns sorts by Id.
        /// </summary>
        private IEnumerable<TranslatedStringResourceWithId> Order(IEnumerable<TranslatedStringResourceWithId> query, ResultOrder order)
        {
            switch (order.OrderBy)
            {
                case OrderBy.Value:
                    return order.OrderDirection == OrderDirection.Desc ?
                        query.OrderByDescending(f => f.Value) :
                        query.OrderBy(f => f.Value);
                case OrderBy.Name:
                    return order.OrderDirection == OrderDirection.Desc ?
                        query.OrderByDescending(f => f.Name) :
                        query.OrderBy(f => f.Name);
                case OrderBy.DestinationValue:
                    return order.OrderDirection == OrderDirection.Desc ?
                        query.OrderByDescending(f => f.DestinationResourceValue) :
                        query.OrderBy(f => f.DestinationResourceValue);
                default:
                    return order.OrderDirection == OrderDirection.Desc ?
                        query.OrderByDescending(f => f.Id) :
                        query.OrderBy(f => f.Id);
            }
        }
    }
}
