/*
 * Validates ShippingProviderViewModel by requiring a non-empty Name. It shows a localized message
 * and is built the same way as DeliveryDatesValidator.
 */
using QuaroRo.Nop.Plugins.ZonableShipping.ViewModels;
using FluentValidation;
using FluentValidation.Validators;
using QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure.Interfaces;
using Nop.Web.Framework.Validators;
using System.Linq.Expressions;
using QuaroRo.Nop.Core.ViewModels;
using QuaroRo.Plugins.ZonableShipping;
using QuaroRo.Plugins.Core.Interfaces.Platform;

namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels.Validators
{
    public class ShippingProviderValidator : BaseNopValidator<ShippingProviderViewModel>
    {
        public ShippingProviderValidator(IZonableShippingServiceFactory serviceFactory)
        {
            // The resource string is fetched here in the constructor, so each validator instance
            // keeps the message text it got when it was created.
            var localizationService = serviceFactory.CreateLocalizationService();

            RuleFor(x => x.Name).NotEmpty()
                .WithMessage(localizationService.GetResource(ZonableStringResources.ExceptionNameCannotBeEmpty));
        }
    }
}
