// Stand-in for the host (Nop.*): a shipment tracker of a shipping method (none of its members is called here).
namespace Nop.Services.Shipping.Tracking
{
    /// <summary>
    /// Shipment tracker
    /// </summary>
    public partial interface IShipmentTracker
    {
    }
}
