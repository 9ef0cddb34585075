// Stand-in for the host (Nop.*): ICustomerActivityService over the ActivityLogType and ActivityLog tables (named apart from the adapter's CustomerActivityService).
using System;
using System.Collections.Generic;
using System.Linq;
using Nop.Core;
using Nop.Core.Data;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Logging;

namespace Nop.Services.Logging
{
    /// <summary>
    /// Customer activity service
    /// </summary>
    public partial class NopCustomerActivityService : ICustomerActivityService
    {
        private readonly IRepository<ActivityLogType> _activityLogTypeRepository;
        private readonly IRepository<ActivityLog> _activityLogRepository;

        public NopCustomerActivityService(IRepository<ActivityLogType> activityLogTypeRepository, IRepository<ActivityLog> activityLogRepository)
        {
            _activityLogTypeRepository = activityLogTypeRepository;
            _activityLogRepository = activityLogRepository;
        }

        public virtual void InsertActivityType(ActivityLogType activityLogType)
        {
            if (activityLogType == null)
                throw new ArgumentNullException(nameof(activityLogType));

            _activityLogTypeRepository.Insert(activityLogType);
        }

        public virtual void DeleteActivityType(ActivityLogType activityLogType)
        {
            if (activityLogType == null)
                throw new ArgumentNullException(nameof(activityLogType));

            _activityLogTypeRepository.Delete(activityLogType);
        }

        public virtual IList<ActivityLogType> GetAllActivityTypes()
        {
            return _activityLogTypeRepository.Table.OrderBy(t => t.Name).ToList();
        }

        public virtual ActivityLog InsertActivity(Customer customer, string systemKeyword, string comment, BaseEntity entity = null)
        {
            if (customer == null)
                return null;

            var activityLogType = GetAllActivityTypes().FirstOrDefault(type => type.SystemKeyword == systemKeyword);
            if (activityLogType == null || !activityLogType.Enabled)
                return null;

            var activityLog = new ActivityLog
            {
                ActivityLogTypeId = activityLogType.Id,
                EntityId = entity?.Id,
                EntityName = entity?.GetType().Name,
                CustomerId = customer.Id,
                Comment = comment ?? string.Empty,
                CreatedOnUtc = DateTime.UtcNow
            };
            _activityLogRepository.Insert(activityLog);

            return activityLog;
        }
    }
}
