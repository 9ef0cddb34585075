using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Nop.Core;
using Nop.Data;
using QuaroRo.Nop.Plugins.ZonableShipping.Models;
using QuaroRo.Plugins.Core.Interfaces.Platform;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Data
{
    /// <summary>
    /// The plugin's data context over the maps in this folder. It is also the plugin's database
    /// installer: install creates the plugin's tables, uninstall drops them.
    /// </summary>
    public class ZonableShippingObjectContext : DbContext, IDbContext, IDatabaseInstaller
    {
        /// <summary>
        /// The plugin's entities in the order their tables are dropped: a table goes before the
        /// tables it refers to.
        /// </summary>
        private static readonly Type[] _entityTypesDropOrder =
        {
            typeof(ZonableShippingZoneWeightPrice), typeof(ZonableShippingZoneRegion), typeof(ZonableShippingZone),
            typeof(ZonableShippingWeight), typeof(ZonableShippingDeliveryDates), typeof(ZonableShippingProvider)
        };

        public ZonableShippingObjectContext(DbContextOptions<ZonableShippingObjectContext> options) : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.ApplyConfiguration(new DeliveryDatesMap());
            modelBuilder.ApplyConfiguration(new WeightMap());
            modelBuilder.ApplyConfiguration(new ZoneMap());
            modelBuilder.ApplyConfiguration(new ZoneRegionMap());
            modelBuilder.ApplyConfiguration(new ZoneWeightPriceMap());
            // The provider map goes last: the other maps configure the provider relationships too,
            // and its configuration (Restrict, the provider's rows are deleted before it) is the
            // one that stays.
            modelBuilder.ApplyConfiguration(new ProviderMap());

            base.OnModelCreating(modelBuilder);
        }

        #region IDbContext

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

        #endregion

        #region IDatabaseInstaller

        /// <summary>
        /// Creates the plugin's tables.
        /// </summary>
        public void Install()
        {
            ExecuteSqlCommand(GenerateCreateScript());
        }

        /// <summary>
        /// Drops the plugin's tables with their data.
        /// </summary>
        public void Uninstall()
        {
            foreach (var tableName in _entityTypesDropOrder.Select(type => Model.FindEntityType(type).GetTableName()))
            {
                ExecuteSqlCommand($"DROP TABLE IF EXISTS \"{tableName}\"");
            }
        }

        #endregion
    }
}
