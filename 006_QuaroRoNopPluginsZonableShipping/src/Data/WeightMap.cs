/*
 * Maps the shipping weight entity to a table named after its class, keyed by Id, with its To
 * column and a many-to-one link to its shipping provider.
 */
using Microsoft.EntityFrameworkCore;
using QuaroRo.Nop.Plugins.ZonableShipping.Models;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Nop.Data.Mapping;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Data
{
    public class WeightMap : NopEntityTypeConfiguration<ZonableShippingWeight>
    {
        public override void Configure(EntityTypeBuilder<ZonableShippingWeight> builder)
        {
            // The table name comes from the entity class name, like the other maps.
            builder.ToTable(nameof(ZonableShippingWeight));
            builder.HasKey(weight => weight.Id);

            builder.Property(weight => weight.To);

            // Each provider owns many weights: the provider's Weights collection is the other side
            // of this link, and ShippingProviderId holds the key.
            builder.HasOne(weight => weight.ShippingProvider)
                .WithMany(provider => provider.Weights)
                .HasForeignKey(weight => weight.ShippingProviderId);
        }
    }
}
