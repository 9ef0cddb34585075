/*
 * Configures how Entity Framework Core stores zonable shipping zones: the table, the primary key,
 * the scalar columns, and four relationships whose cascade rules decide which rows are deleted
 * together.
 */
using Microsoft.EntityFrameworkCore;
using QuaroRo.Nop.Plugins.ZonableShipping.Models;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Nop.Data.Mapping;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Data
{
    /// <summary>
    /// Represents a record mapping class
    /// </summary>
    public class ZoneMap : NopEntityTypeConfiguration<ZonableShippingZone>
    {
        #region Methods

        /// <summary>
        /// Configures the entity
        /// </summary>
        /// <param name="builder">The builder to be used to configure the entity</param>
        public override void Configure(EntityTypeBuilder<ZonableShippingZone> builder)
        {
            // The table name comes from nameof, so renaming the class renames the table it maps
            // to.
            builder.ToTable(nameof(ZonableShippingZone));
            builder.HasKey(record => record.Id);

            // These calls only map the properties as columns; no length, precision or required
            // rules are set here.
            builder.Property(record => record.Name);
            builder.Property(record => record.FreeShippingTreshhold);
            builder.Property(record => record.MinimumOrderSubtotal);
            builder.Property(record => record.PercentageOfOrderPrice);
            builder.Property(record => record.DeliveryDatesId);
            // WithMany has no argument, so DeliveryDates has no collection back to zones; Cascade
            // deletes every zone that references a delivery dates row when that row is deleted.
            builder.HasOne(record => record.DeliveryDates).WithMany().HasForeignKey(c => c.DeliveryDatesId).OnDelete((Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade));
            // Deleting a shipping provider deletes its zones in the same way, and that deletion
            // then cascades on to their prices and regions.
            builder.HasOne(record => record.ShippingProvider).WithMany().HasForeignKey(c => c.ShippingProviderId).OnDelete((Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade));
            // Prices and ZoneRegions belong to a zone through ZoneId, so deleting a zone deletes
            // them too.
            builder.HasMany(record => record.Prices).WithOne(record => record.Zone).HasForeignKey(c => c.ZoneId).OnDelete((Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade));
            builder.HasMany(record => record.ZoneRegions).WithOne(record => record.Zone).HasForeignKey(c => c.ZoneId).OnDelete((Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade));
        }
        #endregion
    }
}
