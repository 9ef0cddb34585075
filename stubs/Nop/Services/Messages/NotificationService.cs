// Stand-in for the host (Nop.*): INotificationService keeping the notifications in TempData (key "nop.notifications") for the layout.
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Newtonsoft.Json;

namespace Nop.Services.Messages
{
    /// <summary>
    /// Notification service
    /// </summary>
    public partial class NotificationService : INotificationService
    {
        /// <summary>
        /// The TempData key the notifications are kept under
        /// </summary>
        public const string NotificationListKey = "nop.notifications";

        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly ITempDataDictionaryFactory _tempDataDictionaryFactory;

        public NotificationService(IHttpContextAccessor httpContextAccessor, ITempDataDictionaryFactory tempDataDictionaryFactory)
        {
            _httpContextAccessor = httpContextAccessor;
            _tempDataDictionaryFactory = tempDataDictionaryFactory;
        }

        protected virtual void PrepareTempData(NotifyType type, string message, bool encode = true)
        {
            var context = _httpContextAccessor.HttpContext;
            var tempData = _tempDataDictionaryFactory.GetTempData(context);

            var messages = tempData.ContainsKey(NotificationListKey)
                ? JsonConvert.DeserializeObject<IList<NotifyData>>(tempData[NotificationListKey].ToString())
                : new List<NotifyData>();

            messages.Add(new NotifyData { Message = message, Type = type, Encode = encode });
            tempData[NotificationListKey] = JsonConvert.SerializeObject(messages);
        }

        public virtual void SuccessNotification(string message, bool encode = true)
        {
            PrepareTempData(NotifyType.Success, message, encode);
        }

        public virtual void ErrorNotification(string message, bool encode = true)
        {
            PrepareTempData(NotifyType.Error, message, encode);
        }
    }
}
