// Stand-in for the host (Nop.*): kind of a notification.
namespace Nop.Services.Messages
{
    /// <summary>
    /// Notification type
    /// </summary>
    public enum NotifyType
    {
        Success,
        Error
    }
}
