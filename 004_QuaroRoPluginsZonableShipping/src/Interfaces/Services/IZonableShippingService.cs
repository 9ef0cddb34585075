namespace QuaroRo.Plugins.ZonableShipping.Interfaces.Services
{
    /// <summary>
    /// The whole service of the plugin: providers, delivery dates, zones, zone regions, weights,
    /// zone weight prices and the delivery options of a request.
    /// </summary>
    public interface IZonableShippingService :
            IShippingProviderService,
            IDeliveryDateService,
            IZoneService,
            IZoneRegion,
            IWeightsService,
            IZonePriceService,
            IDelivery
    {
    }
}
