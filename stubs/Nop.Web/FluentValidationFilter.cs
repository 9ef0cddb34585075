// Stand-in for the host program: validates the bound action arguments with their FluentValidation validators (IValidator<T> from the container).
using System.Linq;
using FluentValidation;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Nop.Web
{
    /// <summary>
    /// Adds the errors of the registered validators of the action arguments to the model state
    /// </summary>
    public class FluentValidationFilter : IActionFilter
    {
        public void OnActionExecuting(ActionExecutingContext context)
        {
            foreach (var argument in context.ActionArguments.Values.Where(value => value != null))
            {
                var validatorType = typeof(IValidator<>).MakeGenericType(argument.GetType());
                if (!(context.HttpContext.RequestServices.GetService(validatorType) is IValidator validator))
                    continue;

                foreach (var error in validator.Validate(new ValidationContext<object>(argument)).Errors)
                    context.ModelState.AddModelError(error.PropertyName, error.ErrorMessage);
            }
        }

        public void OnActionExecuted(ActionExecutedContext context)
        {
        }
    }
}
