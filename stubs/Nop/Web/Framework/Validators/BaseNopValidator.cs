// Stand-in for the host (Nop.*): base of the model validators (FluentValidation); the host runs them on bound action arguments.
using FluentValidation;

namespace Nop.Web.Framework.Validators
{
    /// <summary>
    /// Base class for validators
    /// </summary>
    public abstract class BaseNopValidator<TModel> : AbstractValidator<TModel> where TModel : class
    {
    }
}
