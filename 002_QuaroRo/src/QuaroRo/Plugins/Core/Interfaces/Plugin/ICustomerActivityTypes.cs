/*
 * Supplies the CustomerActivityType list a plugin supports, which ICustomerActivityService takes
 * for its insert and remove calls.
 */
using QuaroRo.Plugins.Core.Models;

using System.Collections.Generic;

namespace QuaroRo.Plugins.Core.Interfaces.Plugin
{
    public interface ICustomerActivityTypes
    {
        List<CustomerActivityType> GetSupportedActivityTypes();
    }
}
