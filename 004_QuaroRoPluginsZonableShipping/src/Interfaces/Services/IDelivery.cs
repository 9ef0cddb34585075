using System.Collections.Generic;
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.ZonableShipping.Models;
namespace QuaroRo.Plugins.ZonableShipping.Interfaces.Services
{
    public interface IDelivery
    {
        /// <summary>
        /// Results are wrapped so a failed lookup can be reported without throwing.
        /// </summary>
        OperationContentResult<List<DeliveryResponse>> GetDeliveryOptions(DeliveryRequest request);
    }
}
