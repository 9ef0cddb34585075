// Stand-in for the host (Nop.*): kind of a shipping rate computation method.
namespace Nop.Services.Shipping
{
    /// <summary>
    /// Represents a shipping rate computation method type
    /// </summary>
    public enum ShippingRateComputationMethodType
    {
        /// <summary>
        /// Offline
        /// </summary>
        Offline = 10,

        /// <summary>
        /// Realtime
        /// </summary>
        Realtime = 20
    }
}
