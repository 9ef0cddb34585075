/*
 * Defines a service that reports the weight measure as text.
 */
namespace QuaroRo.Nop.Plugins.ZonableShipping.Services.Interfaces
{
    public interface IMeasureService
    {
        string GetWeightMeasure();
    }
}
