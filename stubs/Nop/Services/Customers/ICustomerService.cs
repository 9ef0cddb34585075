// Stand-in for the host (Nop.*): customer service (only injected by the callers, none of its members is called).
namespace Nop.Services.Customers
{
    /// <summary>
    /// Customer service interface
    /// </summary>
    public partial interface ICustomerService
    {
    }
}
