// Kept out of the build (see the csproj): 004 defines this class under the same name, plainly.
namespace QuaroRo.Plugins.ZonableShipping.Installation
{
    public class ZonableShippingCustomerActivityTypes : global::QuaroRo.Plugins.Core.Interfaces.Plugin.ICustomerActivityTypes
    {
        /// <summary>
        ///     Default constructor
        /// </summary>
        public ZonableShippingCustomerActivityTypes()
        {
        }

        /// <summary>
        /// Builds a new list on each call with one activity type. Callers may change the list
        /// without affecting other callers.
        /// </summary>
        public virtual global::System.Collections.Generic.List<global::QuaroRo.Plugins.Core.Models.CustomerActivityType> GetSupportedActivityTypes()
        {
            var r = DelegateBinding.SingletonHolder087.Invoke();
            var customerActivityTypes = r;

            var item1 = DelegateBinding.SharedHolder065.Invoke();
            // Every field is set before the item is added, so the list never holds a partly filled
            // entry.
            DelegateBinding.SingletonHolder42.InvokeOn(item1, DelegateBinding.EmbeddedStrings.ReadString(611));
            DelegateBinding.InstanceHolder0452.InvokeOn(item1, DelegateBinding.EmbeddedData.ReadInt32(232) != 0);
            DelegateBinding.InstanceHolder1102.InvokeOn(item1, DelegateBinding.SingletonHolder055.Invoke());
            DelegateBinding.InstanceHolder048.InvokeOn(customerActivityTypes, item1);
            return r;
        }

        /// <summary>
        /// The system name is read from the string resource on each access. Because the string is
        /// interned, the same instance comes back every time.
        /// </summary>
        public static string SystemNameEdit => DelegateBinding.EmbeddedStrings.ReadString(674);
    }
}
