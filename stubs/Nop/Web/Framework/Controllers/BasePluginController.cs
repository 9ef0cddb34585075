// Stand-in for the host (Nop.*): base MVC controller of plugins.
namespace Nop.Web.Framework.Controllers
{
    /// <summary>
    /// Base controller for plugins
    /// </summary>
    public abstract class BasePluginController : BaseController
    {
    }
}
