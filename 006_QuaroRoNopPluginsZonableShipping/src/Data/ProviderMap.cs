/*
 * Maps the shipping provider entity for Entity Framework Core through nopCommerce's mapping base
 * class, giving it its own table keyed on Id, with Name and IsActive columns and one-to-many links
 * to zones, weights, prices and zone regions.
 */
using Microsoft.EntityFrameworkCore;
using QuaroRo.Nop.Plugins.ZonableShipping.Models;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Nop.Data.Mapping;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Data
{
    public class ProviderMap : NopEntityTypeConfiguration<ZonableShippingProvider>
    {
        public ProviderMap()
        {
        }

        public override void Configure(EntityTypeBuilder<ZonableShippingProvider> builder)
        {
            // The table name comes from the class name, so renaming the class also renames the
            // table.
            builder.ToTable(nameof(ZonableShippingProvider));
            builder.HasKey(provider => provider.Id);

            builder.Property(provider => provider.Name);
            builder.Property(provider => provider.IsActive);

            // Restrict means deleting a provider does not cascade to its zones, so those rows must
            // be removed first; the three links below work the same way.
            builder.HasMany(provider => provider.Zones)
                .WithOne(zone => zone.ShippingProvider)
                .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);

            builder.HasMany(provider => provider.Weights)
                .WithOne(weight => weight.ShippingProvider)
                .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);

            builder.HasMany(provider => provider.Prices)
                .WithOne(price => price.ShippingProvider)
                .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);

            builder.HasMany(provider => provider.ZoneRegions)
                .WithOne(region => region.ShippingProvider)
                .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
        }
    }
}
