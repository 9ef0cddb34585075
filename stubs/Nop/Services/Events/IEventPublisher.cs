// Stand-in for the host (Nop.*): the host's event publisher (only passed along by the callers).
namespace Nop.Services.Events
{
    /// <summary>
    /// Represents an event publisher; the callers in this repository only pass it along, so it publishes nothing here
    /// </summary>
    public partial interface IEventPublisher
    {
    }
}
