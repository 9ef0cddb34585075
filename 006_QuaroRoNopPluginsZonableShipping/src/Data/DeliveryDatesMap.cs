/*
 * Maps the delivery-dates entity to its table for Entity Framework Core, with Id as the primary
 * key and a required Name of at most 25 characters.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Nop.Data.Mapping;
using QuaroRo.Nop.Plugins.ZonableShipping.Models;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Data
{
    public class DeliveryDatesMap : NopEntityTypeConfiguration<ZonableShippingDeliveryDates>
    {
        public DeliveryDatesMap()
        {
        }

        public override void Configure(EntityTypeBuilder<ZonableShippingDeliveryDates> builder)
        {
            builder.ToTable(DatabaseTables.DeliveryDatesTable);
            builder.HasKey(l => l.Id);
            // IsRequired makes the Name column non-nullable in the generated schema.
            builder.Property(l => l.Name).IsRequired().HasMaxLength(25);
        }
    }
}
