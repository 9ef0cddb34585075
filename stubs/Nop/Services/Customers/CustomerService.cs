// Stand-in for the host (Nop.*): customer service (only injected by the callers, none of its members is called).
namespace Nop.Services.Customers
{
    /// <summary>
    /// Customer service
    /// </summary>
    public partial class CustomerService : ICustomerService
    {
    }
}
