// Stand-in for the host (Nop.*): base of the view models.
namespace Nop.Web.Framework.Models
{
    /// <summary>
    /// Represents base nopCommerce model
    /// </summary>
    public partial class BaseNopModel
    {
    }
}
