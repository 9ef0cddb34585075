// Stand-in for the host (Nop.*): base of the entity mappings that a data context applies to its model.
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Nop.Core;

namespace Nop.Data.Mapping
{
    /// <summary>
    /// Represents base entity mapping configuration
    /// </summary>
    public partial class NopEntityTypeConfiguration<TEntity> : IEntityTypeConfiguration<TEntity> where TEntity : BaseEntity
    {
        /// <summary>
        /// Configures the entity
        /// </summary>
        public virtual void Configure(EntityTypeBuilder<TEntity> builder)
        {
        }
    }
}
