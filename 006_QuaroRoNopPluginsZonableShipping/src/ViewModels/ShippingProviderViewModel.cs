using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Mvc.ModelBinding;
using QuaroRo.Nop.Core.ViewModels;
using System.Collections.Generic;

namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels
{
    /// <summary>
    /// Admin form model for one shipping provider and the stores it is offered in.
    /// </summary>
    public class ShippingProviderViewModel : QuaroRoViewModel
    {
        public ShippingProviderViewModel()
        {
            SelectedStoreIds = new List<int>();
            AvailableStores = new List<SelectListItem>();
        }

        [NopResourceDisplayName("QuaroRo.ZonableShipping.Label.ShippingProvider.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("QuaroRo.ZonableShipping.Label.IsActive")]
        public bool IsActive { get; set; }

        public string PrimaryCurrencySymbol { get; set; }

        /// <summary>
        /// Ids of the stores the provider is limited to; none means every store.
        /// </summary>
        [NopResourceDisplayName("QuaroRo.ZonableShipping.Label.Stores")]
        public List<int> SelectedStoreIds { get; set; }

        public List<SelectListItem> AvailableStores { get; set; }
    }
}
