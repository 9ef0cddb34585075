using QuaroRo.Plugins.Core.Interfaces.Plugin;
using QuaroRo.Plugins.Core.Models;
using System.Collections.Generic;

namespace QuaroRo.Plugins.PropertyTranslator.Installation
{
    /// <summary>
    /// Represents a plugin installation script
    /// </summary>
    public class PropertyTranslatorCustomerActivityTypes : ICustomerActivityTypes
    {
        #region Fields

        /// <summary>
        /// System name of the customer activity type : UpdatePropertyLocale
        /// </summary>
        public const string SystemNameUpdatedResourceConst = "QuaroRo.Plugin.PropertyTranslator.CustomerActivityType.UpdatePropertyLocale";

        #endregion

        /// <summary>
        /// Gets customer activity types that are supported for this plugin (e.g. some activity type might be specific just for the payment processor)
        /// </summary>
        /// <returns>List of customer activity types</returns>
        public List<CustomerActivityType> GetSupportedActivityTypes()
        {
            // A new list is built on every call, so callers can change the result without
            // affecting later calls.
            var rez = new List<CustomerActivityType>();

            // This is the plugin's only activity type. Its SystemKeyword is the shared constant, so
            // the registered type and the SystemNameUpdatedResource property cannot drift apart.
            rez.Add(new CustomerActivityType()
            {
                SystemKeyword = SystemNameUpdatedResourceConst,
                Name = PluginStringResources.CustomerActivityUpdatedLocaleResourceMessage,
                Enabled = true,
                Comment = this.GetType().AssemblyQualifiedName
            });

            // The list always holds exactly one entry.
            return rez;
        }

        /// <summary>
        /// SystemName of updated RESOURCE activity type
        /// </summary>
        public string SystemNameUpdatedResource => SystemNameUpdatedResourceConst;
    }
}
