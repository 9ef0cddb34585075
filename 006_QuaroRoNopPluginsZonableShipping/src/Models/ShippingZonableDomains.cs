/*
 * An empty entity that derives from QuaroRoBaseEntity and adds no properties of its own.
 */
using QuaroRo.Nop.Core.Domains;
using System.ComponentModel.DataAnnotations;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Models
{
    public class ShippingZonableDomains : QuaroRoBaseEntity
    {
        public ShippingZonableDomains() : base()
        {

        }
    }
}
