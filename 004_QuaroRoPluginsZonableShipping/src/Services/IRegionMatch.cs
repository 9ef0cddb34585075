/*
 * Declares a search over supported zone regions for those matching a delivery request.
 */
using System.Collections.Generic;
using QuaroRo.Plugins.ZonableShipping.Models;

namespace QuaroRo.Plugins.ZonableShipping.Services
{
    public interface IRegionMatch
    {
        List<ZoneRegion> Search(List<ZoneRegion> supportedZones, DeliveryRequest deliveryRequest);
    }
}
