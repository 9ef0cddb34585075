// Stand-in for the host (Nop.*): the context of the current request (customer and working language).
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;

namespace Nop.Core
{
    /// <summary>
    /// Represents work context
    /// </summary>
    public interface IWorkContext
    {
        /// <summary>
        /// Gets the current customer
        /// </summary>
        Customer CurrentCustomer { get; }

        /// <summary>
        /// Gets or sets the current working language
        /// </summary>
        Language WorkingLanguage { get; set; }
    }
}
