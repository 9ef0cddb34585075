/*
 * Carries a set of rows, their total count, any errors and extra data together as one result
 * object.
 */
using System.Collections;

namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels
{
    public class DataSourceResult
    {
        public object ExtraData { get; set; }

        public IEnumerable Data { get; set; }

        public object Errors { get; set; }

        public int Total { get; set; }
    }
}
