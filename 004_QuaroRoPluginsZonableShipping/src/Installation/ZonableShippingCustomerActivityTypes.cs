/*
 * Supplies the plugin's customer activity types. Each call to GetSupportedActivityTypes builds a
 * new list holding one enabled entry keyed by SystemNameAllEvents, so a caller changing the list
 * does not affect later calls.
 */
using System.Collections.Generic;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Plugins.ZonableShipping.Installation
{
    public class ZonableShippingCustomerActivityTypes : ICustomerActivityTypes
    {
        public ZonableShippingCustomerActivityTypes()
        {
        }

        /// <summary>
        /// Static, so the keyword can be read without an instance; it is the same value the entry
        /// stores as SystemKeyword.
        /// </summary>
        public static string SystemNameAllEvents => "MashaAllevents.Edit.Network";

        public virtual List<CustomerActivityType> GetSupportedActivityTypes()
        {
            var customerActivityTypes = new List<CustomerActivityType>();

            customerActivityTypes.Add(new CustomerActivityType
            {
                SystemKeyword = SystemNameAllEvents,
                Enabled = true,
                Name = "Public Activity Logs"
            });

            return customerActivityTypes;
        }
    }
}
