namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels
{
    /// <summary>
    /// Grid row for a shipping provider.
    /// </summary>
    public class ShippingProviderShortViewModel
    {
        public int Id { get; set; }

        public bool IsActive { get; set; }

        public string Name { get; set; }

        public string StoreNames { get; set; }
    }
}
