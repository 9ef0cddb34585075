// Stand-in for the host (Nop.*): base of view components.
using Microsoft.AspNetCore.Mvc;

namespace Nop.Web.Framework.Components
{
    /// <summary>
    /// Base class for ViewComponent in nopCommerce
    /// </summary>
    public abstract class NopViewComponent : ViewComponent
    {
    }
}
