/*
 * FluentValidation rules for DeliveryDatesViewModel, set up once in the constructor. Name must not
 * be empty, and the failure message is a localized resource obtained through the plugin's service
 * factory.
 */
using QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure.Interfaces;
using QuaroRo.Nop.Plugins.ZonableShipping.ViewModels.Validators;
using Nop.Data;
using Nop.Web.Framework.Validators;
using QuaroRo.Plugins.ZonableShipping;
using FluentValidation.Validators;
using FluentValidation;
using QuaroRo.Nop.Core.ViewModels;
using System.Linq.Expressions;
using QuaroRo.Plugins.Core.Interfaces.Platform;

namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels.Validators
{
    public class DeliveryDatesValidator : BaseNopValidator<DeliveryDatesViewModel>
    {
        /// <summary>
        /// GetResource is called while the validator is being constructed, not on each validation,
        /// so the message text is fixed at that moment.
        /// </summary>
        public DeliveryDatesValidator(IZonableShippingServiceFactory serviceFactory, IDbContext dbContext)
        {
            var localizationService = serviceFactory.CreateLocalizationService();

            RuleFor(x => x.Name).NotEmpty()
                .WithMessage(localizationService.GetResource(ZonableStringResources.ExceptionNameCannotBeEmpty));
        }
    }
}
