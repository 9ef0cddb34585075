/*
 * Maps the plugin's stored shipping models (zones, weight bands, shipping providers, delivery
 * dates) to and from the controller's view models, and fills form dropdowns. Ids leave for the
 * views through IdentityConvertor.FromIdentity as ints and return through ToIdentity. Store
 * choices for providers and for select lists come from a store service created anew on each call,
 * matched on the converted int id. The short expression-bodied members at the end only forward to
 * the other mappers.
 */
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

		private WeightViewModel ToWeightViewModel(Weight weight)
		{
			WeightViewModel model = new WeightViewModel();

			model.Id = IdentityConvertor.FromIdentity(weight.Id);
			model.ShippingProviderId = IdentityConvertor.FromIdentity(weight.ShippingProviderId);
			// The stored upper bound To becomes the form's WeightUpTo.
			model.WeightUpTo = weight.To;

			return model;
		}

		private ShippingProviderShortViewModel ToShippingProviderShortViewModel(ShippingProvider shippingProvider)
		{
			ShippingProviderShortViewModel model = new ShippingProviderShortViewModel();

			model.Id = IdentityConvertor.FromIdentity(shippingProvider.Id);
			model.IsActive = shippingProvider.IsActive;
			model.Name = shippingProvider.Name;

			// A provider with stores yields names joined by commas with no spaces, for example
			// "Main,Outlet"; a null store collection yields an empty string.
			if (shippingProvider.AvailableToStores != null)
				model.StoreNames = string.Join(',', shippingProvider.AvailableToStores.Select(x => x.Name).ToArray());
			else
				model.StoreNames = string.Empty;

			return model;
		}

		private Zone ToZone(ZoneViewModel viewModel)
		{
			if (viewModel == null)
				return null;

			Zone zone = new Zone();

			// Form ids are ints while stored entities use Identity; every id passes through
			// IdentityConvertor in both directions.
			zone.Id = IdentityConvertor.ToIdentity(viewModel.Id);
			zone.Name = viewModel.Name;
			// The form's FreeDeliveryThreshold is stored under the differently named
			// FreeShippingTreshhold.
			zone.FreeShippingTreshhold = viewModel.FreeDeliveryThreshold;
			zone.MinimumOrderSubtotal = viewModel.MinimumOrderSubtotal;
			zone.PercentageOfOrderPrice = viewModel.PercentageOfOrderPrice;
			zone.ShippingProviderId = IdentityConvertor.ToIdentity(viewModel.ShippingProviderId);
			zone.DeliveryDatesId = IdentityConvertor.ToIdentity(viewModel.DeliveryDateId);

			return zone;
		}

		private Weight ToWeight(WeightViewModel weightViewModel)
		{
			if (weightViewModel == null)
				return null;

			Weight weight = new Weight();

			weight.Id = IdentityConvertor.ToIdentity(weightViewModel.Id);
			weight.ShippingProviderId = IdentityConvertor.ToIdentity(weightViewModel.ShippingProviderId);
			weight.To = weightViewModel.WeightUpTo;

			return weight;
		}

		/// <summary>
		/// The stores are the ones whose ids the form selected.
		/// </summary>
		private ShippingProvider ToShippingProvider(ShippingProviderViewModel viewModel)
		{
			ShippingProvider shippingProvider = new ShippingProvider();

			shippingProvider.Id = IdentityConvertor.ToIdentity(viewModel.Id);
			shippingProvider.Name = viewModel.Name;
			shippingProvider.IsActive = viewModel.IsActive;
			// Only stores whose converted id appears in SelectedStoreIds are kept, so selected ids
			// that match no store are dropped without notice; SelectedStoreIds must not be null.
			shippingProvider.AvailableToStores = ServiceFactory.CreateStoreService().GetAllStores()
				.Where(s => viewModel.SelectedStoreIds.Contains(IdentityConvertor.FromIdentity(s.Id)))
				.ToList();

			return shippingProvider;
		}

		private List<SelectListItem> ToStoreSelectList(List<int> selectedStoreIds)
		{
			// Produces one item per store in the order the store service returns them, with the
			// int id as text in Value and Selected set when that id is in selectedStoreIds.
			return ServiceFactory.CreateStoreService().GetAllStores()
				.Select(s => new SelectListItem
				{
					Text = s.Name,
					Value = IdentityConvertor.FromIdentity(s.Id).ToString(),
					Selected = selectedStoreIds.Contains(IdentityConvertor.FromIdentity(s.Id))
				})
				.ToList();
		}

		private void AddDeliveryDateOptions(List<SelectListItem> selectList, Identity selectedId)
		{
			// Items are appended after whatever the caller already put in the list; if the service
			// call is not successful the list is left as it was and no error is raised.
			OperationContentResult<List<DeliveryDates>> maybeDeliveryDates = zonableShippingService.GetDeliveryDates();

			if(maybeDeliveryDates.IsSuccessful)
				foreach(var deliveryDates in maybeDeliveryDates.Content)
				{
					selectList.Add( new SelectListItem 
					{
						Text = deliveryDates.Name,	
						Value = IdentityConvertor.FromIdentity(deliveryDates.Id).ToString(),
						Selected = deliveryDates.Id == selectedId
					});

				}
		}

		/// <summary>
		/// These one-line members forward unchanged to the mappers above or to IdentityConvertor.
		/// </summary>
		private DeliveryDatesViewModel ToDeliveryDatesViewModel(DeliveryDates deliveryDates) => CreateDeliveryDatesViewModel(deliveryDates);

		private ShippingProviderShortViewModel ConvertShippingProvider(ShippingProvider shippingProvider) => ToShippingProviderShortViewModel(shippingProvider);

		private int ResolveIdentityValue(Identity identity) => IdentityConvertor.FromIdentity(identity);

		private WeightViewModel ConvertWeight(Weight weight) => ToWeightViewModel(weight);

		#endregion
	}
}
