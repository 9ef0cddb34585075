/*
 * Describes a delivery date with a default name plus one localized entry per language; both name
 * properties share the same display label resource key.
 */
using QuaroRo.Nop.Core.ViewModels;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.Collections.Generic;

namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels
{
    public class DeliveryDatesViewModel : QuaroRoViewModel, ILocalizedModel<DeliveryDatesLocalizedViewModel>
    {
        public DeliveryDatesViewModel()
        {
            // Starts with an empty list so a new instance has Locales empty rather than null.
            Locales = new List<DeliveryDatesLocalizedViewModel>();
        }

        [NopResourceDisplayName("QuaroRo.ZonableShipping.Label.DeliveryDate.Name")]
        public string Name { get; set; }

        public IList<DeliveryDatesLocalizedViewModel> Locales { get; set; }
    }

}
