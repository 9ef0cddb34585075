// Stand-in for the host (Nop.*): IMeasureService over the MeasureWeight table (named apart from the plugin's MeasureService).
using Nop.Core.Data;
using Nop.Core.Domain.Directory;

namespace Nop.Services.Directory
{
    /// <summary>
    /// Measure dimension service
    /// </summary>
    public partial class NopMeasureService : IMeasureService
    {
        private readonly IRepository<MeasureWeight> _measureWeightRepository;

        public NopMeasureService(IRepository<MeasureWeight> measureWeightRepository)
        {
            _measureWeightRepository = measureWeightRepository;
        }

        public virtual MeasureWeight GetMeasureWeightById(int measureWeightId)
        {
            return measureWeightId == 0 ? null : _measureWeightRepository.GetById(measureWeightId);
        }
    }
}
