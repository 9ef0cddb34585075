/*
 * An adapter that exposes the store's base weight unit through the plugin's own IMeasureService.
 * It reads BaseWeightId from the injected MeasureSettings and looks up that measure in the
 * nopCommerce measure service.
 */
using QuaroRo.Nop.Plugins.ZonableShipping.Services.Interfaces;
using Nop.Core.Domain.Directory;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Services
{
    public class MeasureService : IMeasureService
    {
        /// <summary>
        /// The global:: prefix is needed here. Inside the QuaroRo.Nop namespace, a bare
        /// Nop.Services would resolve to QuaroRo.Nop instead of the nopCommerce assembly.
        /// </summary>
        private readonly global::Nop.Services.Directory.IMeasureService _nopMeasureService;
        private readonly MeasureSettings _measureSettings;
        public MeasureService(global::Nop.Services.Directory.IMeasureService nopMeasureService,
            MeasureSettings measureSettings)
        {
            this._nopMeasureService = nopMeasureService;
            this._measureSettings = measureSettings;
        }
        public string GetWeightMeasure()
        {
            return this._nopMeasureService.GetMeasureWeightById(this._measureSettings.BaseWeightId).SystemKeyword;
        }
    }
}
