// Stand-in for the host (Nop.*): an empty JSON result.
using Microsoft.AspNetCore.Mvc;

namespace Nop.Web.Framework.Mvc
{
    /// <summary>
    /// Null JSON result
    /// </summary>
    public class NullJsonResult : JsonResult
    {
        public NullJsonResult() : base(null)
        {
        }
    }
}
