// Stand-in for the host (Nop.*): notifications shown to the admin on the next page.
namespace Nop.Services.Messages
{
    /// <summary>
    /// Notification service interface
    /// </summary>
    public partial interface INotificationService
    {
        void SuccessNotification(string message, bool encode = true);

        void ErrorNotification(string message, bool encode = true);
    }
}
