// Stand-in for the host (Nop.*): a customer (table Customer); sign-in is not rebuilt, the administrator is current.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Nop.Core.Domain.Customers
{
    /// <summary>
    /// Represents a customer
    /// </summary>
    public partial class Customer : BaseEntity
    {
        private ICollection<CustomerCustomerRoleMapping> _customerCustomerRoleMappings;

        public Guid CustomerGuid { get; set; }

        public string Username { get; set; }

        public string Email { get; set; }

        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets the working language chosen by the customer (null: the default one)
        /// </summary>
        public int? LanguageId { get; set; }

        public DateTime CreatedOnUtc { get; set; }

        public virtual ICollection<CustomerCustomerRoleMapping> CustomerCustomerRoleMappings
        {
            get => _customerCustomerRoleMappings ?? (_customerCustomerRoleMappings = new List<CustomerCustomerRoleMapping>());
            protected set => _customerCustomerRoleMappings = value;
        }

        /// <summary>
        /// Gets the roles of the customer (through the mappings)
        /// </summary>
        [NotMapped]
        public IList<CustomerRole> CustomerRoles => CustomerCustomerRoleMappings.Select(mapping => mapping.CustomerRole).ToList();
    }
}
