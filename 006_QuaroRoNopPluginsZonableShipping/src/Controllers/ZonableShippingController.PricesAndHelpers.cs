/*
 * Serves the shipping-provider price grid over Ajax and maps domain objects to view models.
 * GetProviderPrices builds a grid with a blank column, a Validated column and one column per zone,
 * then one row per weight bracket, in ascending order of upper limit. Each zone column and each
 * price cell carry the same key from FormatZoneHeader, so cells match columns by key rather than
 * by position. EditProviderPrices reads back one edited row, using that same key as the form field
 * name for each zone. Both actions require the plugin access permission before doing any work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Nop.Services.Security;
using QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Services;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Nop.Plugins.ZonableShipping.ViewModels;
using QuaroRo.Nop.Plugins.ZonableShipping.Services.Interfaces;
using Nop.Web.Framework.Mvc.Filters;
using QuaroRo.Plugins.ZonableShipping.Models;
using QuaroRo.Nop.Core.Controllers;
namespace QuaroRo.Nop.Plugins.ZonableShipping.Controllers
{
    public partial class ZonableShippingController : BaseQuaroRoController
    {
        #region Ajax

        [HttpPost]
        public JsonResult GetProviderPrices(int shippingProviderId)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
                return AccessDeniedDataTablesJson();

            var model = new PriceGridViewModel();

            // Two fixed columns come before the zone columns, so a zone's column index is its
            // position in the zone list plus two.
            var columns = model.Columns;
            var header = new Column();
            header.Header = "";
            header.Value = "";
            columns.Add(header);

            columns = model.Columns;
            header = new Column();
            header.Header = "Validated";
            header.Value = localizationService.GetResource("Validated");
            columns.Add(header);

            var zonesResult = zonableShippingService.GetZones(IdentityConvertor.ToIdentity(shippingProviderId));
            // If the zones cannot be read, the grid keeps only the two fixed columns, but the
            // weight rows below are still built.
            if (zonesResult.IsSuccessful)
            {
                foreach (var zone in zonesResult.Content)
                {
                    columns = model.Columns;
                    header = new Column();
                    header.Header = FormatZoneHeader(zone.Id);
                    header.Value = zone.Name;
                    columns.Add(header);
                }
            }

            var weightsResult = zonableShippingService.GetWeights(IdentityConvertor.ToIdentity(shippingProviderId));

            var stringWeightMeasure = measureService.GetWeightMeasure();
            if (weightsResult.IsSuccessful)
            {
                var result = zonableShippingService.GetZoneWeightPrices(IdentityConvertor.ToIdentity(shippingProviderId));
                // Rows are sorted by each bracket's upper limit, lowest first.
                foreach (var weight in weightsResult.Content.OrderBy(i => i.To))
                {
                    Row row = new Row();
                    // The weight id stored here is what EditProviderPrices later reads back as
                    // weightId.
                    row.ClassValue = IdentityConvertor.FromIdentity(weight.Id);
                    row.Title = FormatWeightLabel(weight.To, stringWeightMeasure);

                    // Cells come only from price records for this weight, so a zone with no record
                    // for it gets no cell in the row.
                    var data = result.Content.Where(r => r.WeightId == weight.Id);
                    foreach (var o in data)
                    {
                        var cell = new Cell();
                        cell.Value = FormatZoneHeader(o.ZoneId);
                        // The price text uses the default decimal format of the current culture,
                        // not FormatPrice.
                        cell.Text = o.Price.ToString();
                        row.Cells.Add(cell);
                    }

                    model.Rows.Add(row);
                }
            }

            return Json(model);
        }

        [ValidateAntiForgeryToken]
        [HttpPost]
        public JsonResult EditProviderPrices(int shippingProviderId)
        {
            if (!permissionService.Authorize(ZonableShippingPluginPermissions.AccessZonableShippingPlugin))
                return AccessDeniedDataTablesJson();

            // The weight bracket of the edited row is posted as weightId (Row.ClassValue).
            int.TryParse(Request.Form["weightId"].ToString(), out var weightId);
            // A missing or unparsable weightId leaves weightId at 0, and that 0 is turned into an
            // identity like any other id.
            var requestIdentity = IdentityConvertor.ToIdentity(weightId);
            var providerIdentity = IdentityConvertor.ToIdentity(shippingProviderId);

            var zones = zonableShippingService.GetZones(providerIdentity);
            if (zones.IsSuccessful)
            {
                var zonePrices = new List<UpdateZonePrice>();
                foreach (var zone in zones.Content)
                {
                    // The field name is the zone's column key, so the posted row must use the keys
                    // that GetProviderPrices sent.
                    var str = Request.Form[FormatZoneHeader(zone.Id)].ToString();
                    var dec = decimal.MinusOne;
                    // If parsing fails, TryParse sets dec to 0, so an unparsable or empty field is
                    // sent as a zero price rather than -1; neither is stored (only positive prices
                    // are).
                    decimal.TryParse(str, out dec);
                    // Any negative input is clamped to -1: "-5" becomes -1, "3.5" stays 3.5.
                    dec = Math.Max(decimal.MinusOne, dec);
                    zonePrices.Add(new UpdateZonePrice
                    {
                        Price = dec,
                        ZoneId = zone.Id
                    });
                }
                // Prices for every zone of the provider go to the service in one call, and a
                // failure is returned as an object with an Errors message.
                var result = zonableShippingService.UpdateZoneWeightPrices(providerIdentity, requestIdentity, zonePrices);
                if (!result.IsSuccessful)
                    return Json(CreateErrorsValue(result.ErrorMessage));
            }
            // An empty object means success; it is also returned, with nothing updated, when the
            // zones cannot be read.
            return Json(new object());
        }

        #endregion

        #region Private methods

        private string GetPrimaryCurrencySymbol()
        {
            // Returns the currency code of the primary store currency, not a symbol.
            return currencyService.GetCurrencyById(currencySettings.PrimaryStoreCurrencyId, true).CurrencyCode;
        }

        private object CreateErrorsValue(string arg)
        {
            return new { Errors = arg };
        }

        private string FormatPrice(decimal arg)
        {
            // Always gives two decimals, for example 3.5 becomes "3.50".
            return arg.ToString("0.00");
        }

        private string FormatWeightLabel(decimal arg, string ds)
        {
            // Trailing zeros are dropped, so 2.50 with measure text "kg" gives "2.5 kg" and 3.00
            // gives "3 kg".
            return string.Concat(arg.ToString("0.##"), " ", ds);
        }

        private string FormatZoneHeader(int arg)
        {
            return string.Format(Columns.HeaderZoneFormat, arg);
        }

        /// <summary>
        /// Formats the Identity itself with the same pattern as the int overload, so its text form
        /// must equal the plain id for zone keys to match.
        /// </summary>
        private string FormatZoneHeader(Identity arg)
        {
            return string.Format(Columns.HeaderZoneFormat, arg);
        }

        /// <summary>
        /// Builds a display row for a zone region, turning country and province ids into names
        /// through the given lookup tables.
        /// </summary>
        private ReadableZoneRegionViewModel ToReadableZoneRegionViewModel(ZoneRegion region, Dictionary<Identity, Country> countriesIdentities, Dictionary<Identity, Province> provincesIdentities)
        {
            var data = new ReadableZoneRegionViewModel();
            data.Id = IdentityConvertor.FromIdentity(region.Id);
            // The dictionaries hold only published countries and provinces; one unpublished
            // after the region was added is shown by its id.
            data.CountryName = countriesIdentities.TryGetValue(region.CountryId, out var country) ? country.Name : region.CountryId.ToString();
            data.ZipPostalCode = region.AllowedZipCodes;
            // The province is looked up only when the region has one.
            if (region.ProvinceId != null)
                data.ProvinceName = provincesIdentities.TryGetValue(region.ProvinceId, out var province) ? province.Name : region.ProvinceId.ToString();
            return data;
        }

        /// <summary>
        /// Copies only the id and name of a delivery-dates record into its view model.
        /// </summary>
        private DeliveryDatesViewModel CreateDeliveryDatesViewModel(DeliveryDates source)
        {
            var data = new DeliveryDatesViewModel();
            data.Id = IdentityConvertor.FromIdentity(source.Id);
            data.Name = source.Name;
            return data;
        }

        /// <summary>
        /// Maps a zone to its edit model and turns the id, provider and delivery-dates identities
        /// into plain ints.
        /// </summary>
        private ZoneViewModel ToZoneViewModel(Zone source)
        {
            var data = new ZoneViewModel();
            data.Id = IdentityConvertor.FromIdentity(source.Id);
            data.Name = source.Name;
            data.FreeDeliveryThreshold = source.FreeShippingTreshhold;
            data.PercentageOfOrderPrice = source.PercentageOfOrderPrice;
            data.MinimumOrderSubtotal = source.MinimumOrderSubtotal;
            data.ShippingProviderId = IdentityConvertor.FromIdentity(source.ShippingProviderId);
            data.DeliveryDateId = IdentityConvertor.FromIdentity(source.DeliveryDatesId);
            return data;
        }
        #endregion
    }
}
