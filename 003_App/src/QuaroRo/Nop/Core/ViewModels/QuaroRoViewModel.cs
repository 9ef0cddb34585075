/*
 * Empty common base for the plugin's view models; it adds nothing to BaseNopEntityModel.
 */
using Nop.Web.Framework.Models;

namespace QuaroRo.Nop.Core.ViewModels
{
    public class QuaroRoViewModel : BaseNopEntityModel
    {
    }
}
