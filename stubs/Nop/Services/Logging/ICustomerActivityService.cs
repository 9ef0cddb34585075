// Stand-in for the host (Nop.*): the activity log types and the activity log.
using System.Collections.Generic;
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Logging;

namespace Nop.Services.Logging
{
    /// <summary>
    /// Customer activity service interface
    /// </summary>
    public partial interface ICustomerActivityService
    {
        void InsertActivityType(ActivityLogType activityLogType);

        void DeleteActivityType(ActivityLogType activityLogType);

        IList<ActivityLogType> GetAllActivityTypes();

        /// <summary>
        /// Inserts an activity log item; nothing is written (null) when the type is not installed or not enabled
        /// </summary>
        ActivityLog InsertActivity(Customer customer, string systemKeyword, string comment, BaseEntity entity = null);
    }
}
