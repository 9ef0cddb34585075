namespace QuaroRo.Plugins.ZonableShipping.Interfaces.Repositories
{
    /// <summary>
    /// The whole storage contract of the plugin: providers, zones, zone regions, zone weight
    /// prices, delivery dates and weights.
    /// </summary>
    public interface IZonableShippingRepository :
            IShippingProviderRepository,
            IZoneRepository,
            IZoneRegionRepository,
            IZonePriceRepository,
            IDeliveryDateRepository,
            IWeightsRepository
    {
    }
}
