// Stand-in for the host (Nop.*): the host's EF Core context (SQLite here) holding the host's own tables.
using System;
using Microsoft.EntityFrameworkCore;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Configuration;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Logging;
using Nop.Core.Domain.Media;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Stores;

namespace Nop.Data
{
    /// <summary>
    /// Represents base object context
    /// </summary>
    public partial class NopObjectContext : DbContext, IDbContext
    {
        /// <summary>
        /// The host's entities; each is stored in a table named after it
        /// </summary>
        private static readonly Type[] _entityTypes =
        {
            typeof(Language), typeof(LocaleStringResource), typeof(LocalizedProperty), typeof(Setting),
            typeof(Store), typeof(StoreMapping), typeof(Customer), typeof(CustomerRole), typeof(CustomerCustomerRoleMapping),
            typeof(PermissionRecord), typeof(PermissionRecordCustomerRoleMapping), typeof(ActivityLogType), typeof(ActivityLog),
            typeof(Log), typeof(Country), typeof(StateProvince), typeof(Currency), typeof(MeasureWeight),
            typeof(Picture), typeof(PictureBinary), typeof(Product), typeof(Category), typeof(Manufacturer),
            typeof(ProductCategory), typeof(ProductManufacturer)
        };

        public NopObjectContext(DbContextOptions<NopObjectContext> options) : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            foreach (var entityType in _entityTypes)
                modelBuilder.Entity(entityType).ToTable(entityType.Name);

            modelBuilder.Entity<Picture>().HasOne(picture => picture.PictureBinary).WithOne(binary => binary.Picture)
                .HasForeignKey<PictureBinary>(binary => binary.PictureId);

            base.OnModelCreating(modelBuilder);
        }

        public new virtual DbSet<TEntity> Set<TEntity>() where TEntity : BaseEntity
        {
            return base.Set<TEntity>();
        }

        public virtual string GenerateCreateScript()
        {
            return Database.GenerateCreateScript();
        }

        public virtual int ExecuteSqlCommand(string sql, bool doNotEnsureTransaction = false, int? timeout = null, params object[] parameters)
        {
            return this.ExecuteSql(sql, doNotEnsureTransaction, timeout, parameters);
        }
    }
}
