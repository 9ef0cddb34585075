using Microsoft.EntityFrameworkCore;
using QuaroRo.Nop.Plugins.ZonableShipping.Models;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Nop.Data.Mapping;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Data
{
    public class ZoneWeightPriceMap : NopEntityTypeConfiguration<ZonableShippingZoneWeightPrice>
    {
        public override void Configure(EntityTypeBuilder<ZonableShippingZoneWeightPrice> builder)
        {
            // The table name comes from the entity class name, so renaming that class renames the
            // table.
            builder.ToTable(nameof(ZonableShippingZoneWeightPrice));
            builder.HasKey(zwp => zwp.Id);

            builder.Property(zwp => zwp.Price);

            // ZoneId is required and cascades, so deleting a zone removes all its price rows.
            builder.HasOne(zwp => zwp.Zone)
                .WithMany(z => z.Prices)
                .HasForeignKey(zwp => zwp.ZoneId)
                .IsRequired()
                .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

            // Restrict, as in ProviderMap: a provider's price rows are deleted before it. A cascade
            // here would give SQL Server a second cascade path (provider, zone, price) and it
            // refuses the key.
            builder.HasOne(zwp => zwp.ShippingProvider)
                .WithMany(sp => sp.Prices)
                .HasForeignKey(zwp => zwp.ShippingProviderId)
                .IsRequired()
                .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
        }
    }
}
