// Stand-in for the host (Nop.*): the host's event publisher (only passed along by the callers).
namespace Nop.Services.Events
{
    /// <summary>
    /// Represents the event publisher
    /// </summary>
    public partial class EventPublisher : IEventPublisher
    {
    }
}
