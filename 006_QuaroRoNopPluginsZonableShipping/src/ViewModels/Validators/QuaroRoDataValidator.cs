/*
 * A generic validator base that adds nothing to BaseNopValidator; T must be a reference type.
 */
using QuaroRo.Nop.Core.ViewModels;
using Nop.Web.Framework.Validators;

namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels.Validators
{
    public class QuaroRoDataValidator<T> : BaseNopValidator<T> where T : class
    {
        public QuaroRoDataValidator()
        {
        }
    }
}
