using QuaroRo.Plugins.ZonableShipping.Models;

namespace QuaroRo.Plugins.ZonableShipping.Services
{
    /// <summary>
    /// 优先权区域
    /// </summary>
    public class PrioritizedZoneRegion
    {
        /// <summary>
        /// 区域的优先权
        /// </summary>
        public int Priority { get; set; }

        /// <summary>
        /// 优先化区域
        /// </summary>
        public ZoneRegion ZoneRegion { get; set; }
    }
}
