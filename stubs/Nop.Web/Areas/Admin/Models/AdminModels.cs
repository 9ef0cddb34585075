// Stand-in for the host program: view models of the small admin.
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Services.Shipping;

namespace Nop.Web.Areas.Admin.Models
{
    /// <summary>
    /// A row of the plugin list
    /// </summary>
    public class PluginModel
    {
        public string FriendlyName { get; set; }

        public string SystemName { get; set; }

        public string Group { get; set; }

        public string Version { get; set; }

        public string Author { get; set; }

        public bool Installed { get; set; }

        public string ConfigurationUrl { get; set; }

        public string Error { get; set; }
    }

    /// <summary>
    /// The shipping estimate page: an address, product quantities and the options of each shipping method
    /// </summary>
    public class ShippingEstimateModel
    {
        public int CountryId { get; set; }

        public int? StateProvinceId { get; set; }

        public string City { get; set; }

        public string ZipPostalCode { get; set; }

        public IList<ShippingEstimateItemModel> Items { get; set; } = new List<ShippingEstimateItemModel>();

        public IList<SelectListItem> AvailableCountries { get; set; } = new List<SelectListItem>();

        public IList<SelectListItem> AvailableStates { get; set; } = new List<SelectListItem>();

        public IList<ShippingEstimateResultModel> Results { get; set; } = new List<ShippingEstimateResultModel>();
    }

    /// <summary>
    /// A product of the shipping estimate with its quantity
    /// </summary>
    public class ShippingEstimateItemModel
    {
        public int ProductId { get; set; }

        public string Name { get; set; }

        public decimal Price { get; set; }

        public decimal Weight { get; set; }

        public int Quantity { get; set; }
    }

    /// <summary>
    /// What one shipping rate computation method returned
    /// </summary>
    public class ShippingEstimateResultModel
    {
        public string FriendlyName { get; set; }

        public IList<ShippingOption> Options { get; set; } = new List<ShippingOption>();

        public IList<string> Errors { get; set; } = new List<string>();
    }
}
