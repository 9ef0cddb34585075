/*
 * Registers and removes the activity types a plugin supplies through ICustomerActivityTypes, and
 * records single activities by system keyword and resource name.
 */
using QuaroRo.Plugins.Core.Interfaces.Plugin;

namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
    public interface ICustomerActivityService
    {
        void InsertActivityTypes(ICustomerActivityTypes customerActivityTypes);

        void RemoveActivityTypes(ICustomerActivityTypes customerActivityTypes);

        void InsertActivity(string systemKeyword, string resourceName, params object[] commentParams);
    }
}
