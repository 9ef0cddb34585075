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
    /// <summary>
    /// Reads stored text entries and orders them the same way for database queries and for
    /// in-memory lists.
    /// </summary>
    public class ResourceTranslatorRepository : IResourceTranslatorRepository
    {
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
        /// The null check runs once, when the expression is built, so the lambda ignores its
        /// parameter and yields the same constant for every row.
        /// </summary>
        public Expression<Func<LocaleStringResource, bool>> TestMethod(LocaleStringResource resource)
        {
            var param = Expression.Parameter(typeof(LocaleStringResource), "p");
            Expression isResource = Expression.Constant(resource!=null);
            var lambda = Expression.Lambda<Func<LocaleStringResource, bool>>(isResource, param);
            return lambda;
        }

        /// <summary>
        /// Builds expression trees so the query provider can translate the sort into the database
        /// query instead of sorting in memory.
        /// </summary>
        private IQueryable<TranslatedStringResourceWithId> Order(IQueryable<TranslatedStringResourceWithId> query, ResultOrder order)
        {
            switch (order.OrderColumn)
            {
                // Default and ResourceName both sort by the translated text in Value.
                case OrderBy.Default:
                case OrderBy.ResourceName:
                    if (order.OrderDirection == OrderDirection.Descending)
                    {
                        var param = Expression.Parameter(typeof(TranslatedStringResourceWithId), "p");
                        // The getter is taken from TranslatedStringResource; Expression.Property
                        // accepts it on the derived parameter type because the property is
                        // inherited.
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
                    
                // ResourceKey sorts by the entry key in Name.
                case OrderBy.ResourceKey:
                    if (order.OrderDirection == OrderDirection.Descending)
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
                    
                // Any other column value falls back to sorting by Id, so an unknown column still
                // returns ordered results rather than throwing.
                default:
                    if (order.OrderDirection == OrderDirection.Descending)
                    {
                        var param = Expression.Parameter(typeof(TranslatedStringResourceWithId), "p");
                        var body = Expression.Property(param, typeof(TranslatedStringResourceWithId).GetProperty("Id").GetGetMethod());
                        // Id is an int, so the lambda's result type must be int; a string result
                        // type here would fail when the lambda is built.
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
        /// In-memory counterpart of the queryable overload; it must keep the same column mapping so
        /// both paths return the same order.
        /// </summary>
        private IEnumerable<TranslatedStringResourceWithId> Order(IEnumerable<TranslatedStringResourceWithId> query, ResultOrder order)
        {
            switch (order.OrderColumn)
            {
                case OrderBy.Default:
                case OrderBy.ResourceName:
                    // LINQ to Objects sorting is stable, so entries with equal values keep their
                    // incoming order.
                    return order.OrderDirection == OrderDirection.Descending ?
                        query.OrderByDescending(f => f.Value) :
                        query.OrderBy(f => f.Value);
                case OrderBy.ResourceKey:
                    return order.OrderDirection == OrderDirection.Descending ?
                        query.OrderByDescending(f => f.Name) :
                        query.OrderBy(f => f.Name);
                default:
                    return order.OrderDirection == OrderDirection.Descending ?
                        query.OrderByDescending(f => f.Id) :
                        query.OrderBy(f => f.Id);
            }
        }
    }
}
