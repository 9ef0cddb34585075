/*
 * Holds a zone province's Id and Name for a view.
 */
namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels
{
    public class ZoneProvinceViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
