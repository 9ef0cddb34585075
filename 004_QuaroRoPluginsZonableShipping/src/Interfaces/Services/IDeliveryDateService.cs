/*
 * Declares management of delivery date records: reads return their data inside an
 * OperationContentResult, while add, update and delete report only through an OperationResult, and
 * listing takes no provider filter.
 */
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Models;
using System.Collections.Generic;
namespace QuaroRo.Plugins.ZonableShipping.Interfaces.Services
{
    public interface IDeliveryDateService
    {
        OperationContentResult<List<DeliveryDates>> GetDeliveryDates();
        OperationContentResult<DeliveryDates> GetDeliveryDate(Identity id);
        OperationResult AddDeliveryDate(DeliveryDates deliveryDates);
        OperationResult UpdateDeliveryDate(DeliveryDates deliveryDates);
        OperationResult DeleteDeliveryDate(Identity deliveryDatesId);
    }
}
