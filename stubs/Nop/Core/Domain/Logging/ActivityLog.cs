// Stand-in for the host (Nop.*): a logged customer activity (table ActivityLog).
using System;
using Nop.Core.Domain.Customers;

namespace Nop.Core.Domain.Logging
{
    /// <summary>
    /// Represents an activity log record
    /// </summary>
    public partial class ActivityLog : BaseEntity
    {
        public int ActivityLogTypeId { get; set; }

        public int? EntityId { get; set; }

        public string EntityName { get; set; }

        public int CustomerId { get; set; }

        public string Comment { get; set; }

        public DateTime CreatedOnUtc { get; set; }

        public virtual ActivityLogType ActivityLogType { get; set; }

        public virtual Customer Customer { get; set; }
    }
}
