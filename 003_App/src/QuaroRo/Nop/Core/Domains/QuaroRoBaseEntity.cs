using Nop.Core;

namespace QuaroRo.Nop.Core.Domains
{
    /// <summary>
    /// QuaroRo base entity
    /// </summary>
    public class QuaroRoBaseEntity: BaseEntity
    {
    }
}
