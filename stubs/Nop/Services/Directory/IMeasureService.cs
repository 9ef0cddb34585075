// Stand-in for the host (Nop.*): reads the measures.
using Nop.Core.Domain.Directory;

namespace Nop.Services.Directory
{
    /// <summary>
    /// Measure dimension service interface
    /// </summary>
    public partial interface IMeasureService
    {
        MeasureWeight GetMeasureWeightById(int measureWeightId);
    }
}
