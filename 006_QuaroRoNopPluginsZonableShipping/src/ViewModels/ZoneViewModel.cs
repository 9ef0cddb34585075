/*
 * The edit form model for one zone. It carries the name, the three decimal order-level values with
 * localized labels, the owning provider's id and the chosen delivery dates entry. DeliveryDates
 * supplies the picker's options, and DeliveryDateId holds the selected value.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.Collections.Generic;
using QuaroRo.Nop.Core.ViewModels;

namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels                                                                                                                                    
{
    public class ZoneViewModel : QuaroRoViewModel
    {        

        /// <summary>
        /// The option list starts empty instead of null, so a view can enumerate it before any
        /// options are added.
        /// </summary>
        public ZoneViewModel()
        {
            this.DeliveryDates = new List<SelectListItem>();
        }

        public string Name { get; set; }

        [NopResourceDisplayName("QuaroRo.ZonableShipping.Label.FreeDelivery")]
        public decimal FreeDeliveryThreshold { get; set; }

        [NopResourceDisplayName("QuaroRo.ZonableShipping.Label.MinAmount")]
        public decimal MinimumOrderSubtotal { get; set; }

        [NopResourceDisplayName("QuaroRo.ZonableShipping.Label.PercentOfItemsTotal")]
        public decimal PercentageOfOrderPrice { get; set; }

        public int ShippingProviderId { get; set; }

        public List<SelectListItem> DeliveryDates { get; set; }

        [NopResourceDisplayName("QuaroRo.ZonableShipping.Title.DeliveryDates")]
        public int DeliveryDateId { get; set; }

        public string Currency { get; set; }
    }
}
