// Stand-in for the host (Nop.*): a notification kept in TempData until the next page shows it.
namespace Nop.Services.Messages
{
    /// <summary>
    /// Notification data
    /// </summary>
    public class NotifyData
    {
        public NotifyType Type { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the message should be HTML encoded when shown
        /// </summary>
        public bool Encode { get; set; }
    }
}
