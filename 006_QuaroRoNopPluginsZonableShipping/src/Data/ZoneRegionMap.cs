using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Nop.Data.Mapping;
using QuaroRo.Nop.Plugins.ZonableShipping.Models;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Data
{
    /// <summary>
    /// Represents a <see cref="ZonableShippingZoneRegion"/> mapping configuration
    /// </summary>
    public class ZoneRegionMap : NopEntityTypeConfiguration<ZonableShippingZoneRegion>
    {
        #region Methods

        /// <summary>
        /// Configures the entity
        /// </summary>
        /// <param name="builder">The builder to be used to configure the entity</param>
        public override void Configure(EntityTypeBuilder<ZonableShippingZoneRegion> builder)
        {
            // The table name is taken from the entity class name, so renaming the class renames
            // the table and needs a schema migration.
            builder.ToTable(nameof(ZonableShippingZoneRegion));
            builder.HasKey(zoneRegion => zoneRegion.Id);

            builder.Property(zoneRegion => zoneRegion.CountryId);
            builder.Property(zoneRegion => zoneRegion.ProvinceId);
            builder.Property(zoneRegion => zoneRegion.AllowedZipCodes);

            // Restrict, as in ProviderMap: a provider's regions are deleted before it. A cascade here
            // would give SQL Server a second cascade path (provider, zone, region) and it refuses
            // the key.
            builder.HasOne(zoneRegion => zoneRegion.ShippingProvider)
                .WithMany(provider => provider.ZoneRegions)
                .HasForeignKey(zoneRegion => zoneRegion.ShippingProviderId)
                .OnDelete(DeleteBehavior.Restrict);

            // Removing a zone deletes its regions.
            builder.HasOne(zoneRegion => zoneRegion.Zone)
                .WithMany(zone => zone.ZoneRegions)
                .HasForeignKey(zoneRegion => zoneRegion.ZoneId)
                .OnDelete(DeleteBehavior.Cascade);
        }

        #endregion
    }
}
