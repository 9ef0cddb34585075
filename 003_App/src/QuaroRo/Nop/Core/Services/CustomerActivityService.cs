/*
 * Adapts the host platform's customer activity log to the plugin interface. Messages come from
 * localized resources, are filled with arguments and are recorded against the current customer
 * from the work context. The insert and remove methods take activity types from an
 * ICustomerActivityTypes provider and match them to stored types by SystemKeyword. Failures while
 * formatting or inserting a log entry, and keywords that cannot be found when removing, are logged
 * rather than thrown.
 */
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using Nop.Core;
using Nop.Core.Domain.Logging;
using System;
using System.Linq;

namespace QuaroRo.Nop.Core.Services
{
    public class CustomerActivityService : ICustomerActivityService
    {
        private readonly global::Nop.Services.Logging.ICustomerActivityService _nopCustomerActivityService;
        private readonly IWorkContext _workContext;
        private readonly ILogger _logger;
        private readonly ILocalizationService _localizationService;

        public CustomerActivityService(global::Nop.Services.Logging.ICustomerActivityService nopCustomerActivityService,
            ILocalizationService localizationService,
            IWorkContext workContext,
            ILogger logger)
        {
            _nopCustomerActivityService = nopCustomerActivityService;
            _localizationService = localizationService;
            _workContext = workContext;
            _logger = logger;
        }

        public void InsertActivity(string systemKeyword, string resourceName, params object[] commentParams)
        {
            // The resource lookup sits outside the try block, so an exception raised here reaches
            // the caller instead of the logger.
            var activityLogTypeName = _localizationService.GetResource(resourceName);
            try
            {
                // The localized text is a composite format string; for example, "Edited {0}" with
                // "Product 7" becomes "Edited Product 7". If the text has a placeholder but no
                // argument fills it, string.Format throws a FormatException, which the catch below
                // logs.
                if (commentParams != null)
                {
                    activityLogTypeName = string.Format(activityLogTypeName, commentParams);
                }
                _nopCustomerActivityService.InsertActivity(_workContext.CurrentCustomer
                    , systemKeyword 
                    , activityLogTypeName);
            }
            catch (Exception ex)
            {
                // Any failure is logged under the keyword and then swallowed, so the caller's
                // action goes on even when the activity entry is lost.
                _logger.Error($"Activity log ({systemKeyword}) - insertion failed", ex);
            }
        }

        public void InsertActivityTypes(ICustomerActivityTypes customerActivityTypes)
        {
            // A null provider does nothing. Each supported type is inserted without checking
            // whether a type with the same keyword is already stored.
            if (customerActivityTypes == null) return;
            foreach (var item in customerActivityTypes.GetSupportedActivityTypes())
            {
                _nopCustomerActivityService.InsertActivityType(new ActivityLogType()
                {
                    SystemKeyword = item.SystemKeyword,
                    Name = item.Name,
                    Enabled = item.Enabled
                });
            }
        }

        public void RemoveActivityTypes(ICustomerActivityTypes customerActivityTypes)
        {
            if (customerActivityTypes == null)
                return;

            // The stored types are indexed by keyword; ToDictionary throws if two stored types
            // share the same SystemKeyword.
            var activityTypes = _nopCustomerActivityService.GetAllActivityTypes().ToDictionary(d => d.SystemKeyword, d => d);

            foreach (var item in customerActivityTypes.GetSupportedActivityTypes())
            {
                if (activityTypes.ContainsKey(item.SystemKeyword))
                {
                    var activityType = activityTypes[item.SystemKeyword];
                    _nopCustomerActivityService.DeleteActivityType(activityType);
                }
                else
                {
                    // A keyword with no stored type only produces a warning, so removal goes on
                    // for the remaining types.
                    _logger.Warning($"Unable to delete customer activity type. The customer activity type {item.SystemKeyword}");
                }
            }
        }
    }
}
