/*
 * Defines the plugin's exception type, passing its message unchanged to the QuaroRoException base.
 */
using QuaroRo.Plugins.Core.Exceptions;

namespace QuaroRo.Plugins.ZonableShipping.Exceptions
{
    public class ZonableShippingException : QuaroRoException
    {
        public ZonableShippingException(string message) : base(message)
        {
        }
    }
}
