/*
 * Declares a store contract for DeliveryDates records: one list read, a single read by Identity,
 * and add, update and delete operations, with delete taking only the Identity.
 */
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Models;
using System.Collections.Generic;

namespace QuaroRo.Plugins.ZonableShipping.Interfaces.Repositories
{
    public interface IDeliveryDateRepository
    {
        List<DeliveryDates> GetDeliveryDates();
        DeliveryDates GetDeliveryDate(Identity id);
        void AddDeliveryDate(DeliveryDates deliveryDates);
        void UpdateDeliveryDate(DeliveryDates deliveryDates);
        void DeleteDeliveryDate(Identity deliveryDatesId);
    }
}
