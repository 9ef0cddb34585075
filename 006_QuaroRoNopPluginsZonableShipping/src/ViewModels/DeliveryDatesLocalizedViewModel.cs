/*
 * Holds the delivery date name for a single language, identified by LanguageId, as one entry in
 * the Locales list of a localized model.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels
{
    public class DeliveryDatesLocalizedViewModel : ILocalizedLocaleModel
    {
        [NopResourceDisplayName("QuaroRo.ZonableShipping.Label.DeliveryDate.Name")]
        public string Name { get; set; }

        public int LanguageId { get; set; }
    }
}
