using QuaroRo.Nop.Plugins.ZonableShipping.ViewModels;
using QuaroRo.Plugins.ZonableShipping.Models;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.Linq;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Nop.Core.Controllers;
using QuaroRo.Plugins.Core;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Controllers
{
	public partial class ZonableShippingController : BaseQuaroRoController
	{
		#region Methods

		/// <summary>
		/// Reverses ToWeight, so a weight edited in the form keeps its id and zone when saved back.
		/// </summary>
		private WeightViewModel ToWeightViewModel(Weight weight)
		{
			WeightViewModel model = new WeightViewModel();

			model.Id = IdentityService.ToInt(weight.Id);
			model.ZoneId = IdentityService.ToInt(weight.ZoneId);
			model.Value = weight.Value;

			return model;
		}

		private ShippingProviderShortViewModel ToShippingProviderShortViewModel(ShippingProvider shippingProvider)
		{
			ShippingProviderShortViewModel model = new ShippingProviderShortViewModel();

			model.Id = IdentityService.ToInt(shippingProvider.Id);
			model.IsStatic = shippingProvider.IsStatic;
			model.Name = shippingProvider.Name;

			// A provider with no store list gets an empty string, never null; names are joined
			// with a comma and no space.
			if (shippingProvider.Stores != null)
				model.StoreNames = string.Join(',', shippingProvider.Stores.Select(x => x.Name).ToArray());
			else
				model.StoreNames = string.Empty;

			return model;
		}

		private Zone ToZone(ZoneViewModel viewModel)
		{
			// A null form model maps to a null zone rather than throwing.
			if (viewModel == null)
				return null;

			Zone zone = new Zone();

			// Form ids are ints while stored entities use Identity; every id passes through
			// IdentityService in both directions.
			zone.Id = IdentityService.ToIdentity(viewModel.Id);
			zone.Countries = viewModel.Countries;
			zone.Provinces = viewModel.Provinces;
			zone.ExcludeCountries = viewModel.ExcludeCountries;
			zone.ExcludeProvinces = viewModel.ExcludeProvinces;
			zone.ShippingProviderId = IdentityService.ToIdentity(viewModel.ShippingProviderId);
			zone.DeliveryDatesId = IdentityService.ToIdentity(viewModel.DeliveryDatesId);

			return zone;
		}

		private Weight ToWeight(WeightViewModel weightViewModel)
		{
			// A null form model maps to a null weight rather than throwing.
			if (weightViewModel == null)
				return null;

			Weight weight = new Weight();

			weight.Id = IdentityService.ToIdentity(weightViewModel.Id);
			weight.ZoneId = IdentityService.ToIdentity(weightViewModel.ZoneId);
			weight.Value = weightViewModel.Value;

			return weight;
		}

		private void AddDeliveryDates2(List<SelectListItem> selectList, Identity selectedId)
		{
			OperationContentResult<List<DeliveryDates>> maybeDeliveryDates = zonableShippingService.GetDeliveryDates();

			// When the lookup fails, the list is left unchanged and no error is raised, so the
			// drop-down shows only what the caller put in it.
			if(maybeDeliveryDates.IsSuccess())
				foreach(var deliveryDates in maybeDeliveryDates.Content())
				{
					selectList.Add( new SelectListItem 
					{
						Text = deliveryDates.Name,	
						Value = deliveryDates.Id.ToString(),
						Selected = deliveryDates.Id == selectedId
					});

				}
		}

		private DeliveryDatesViewModel ToDeliveryDatesViewModel(DeliveryDates deliveryDates) => ToDeliveryDatesViewModel2(deliveryDates);

		private ShippingProviderShortViewModel ConvertShippingProvider(ShippingProvider shippingProvider) => ToShippingProviderShortViewModel(shippingProvider);

		private int ResolveIdentityValue(Identity identity) => IdentityService.ToInt(identity);

		private WeightViewModel ConvertWeight(Weight weight) => ToWeightViewModel(weight);

		#endregion
	}
}
