// Stand-in for the host (Nop.*): system names of the built-in customer roles.
namespace Nop.Core.Domain.Customers
{
    public static class SystemCustomerRoleNames
    {
        public const string Administrators = "Administrators";

        public const string Registered = "Registered";
    }
}
