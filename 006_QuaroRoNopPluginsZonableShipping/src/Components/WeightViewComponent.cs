/*
 * Renders the Weight view showing the store's base weight unit. Each call looks up the weight
 * measure whose id the measure settings mark as base, and passes that measure's system keyword to
 * the view as the measure name.
 */
using Microsoft.AspNetCore.Mvc;
using Nop.Services.Directory;
using Nop.Core.Domain.Directory;
using QuaroRo.Nop.Plugins.ZonableShipping.ViewModels;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Models;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Components
{
	[ViewComponent(Name = "WeightComponent")]
	public class WeightViewComponent : ViewComponent
	{
		private readonly IMeasureService _measureService;

		private readonly MeasureSettings _measureSettings;

		public WeightViewComponent(IMeasureService measureService, MeasureSettings measureSettings)
		{
			_measureService = measureService;

			_measureSettings = measureSettings;
		}

		public IViewComponentResult Invoke()
		{
			var baseMeasureWeightSystemKeyword = _measureService.GetMeasureWeightById(_measureSettings.BaseWeightId).SystemKeyword;

			// The app-relative path fixes where the view lives, so the component's default view
			// search is not used.
			const string viewKey = "~/ZonableShipping/Views/Components/Weight.cshtml";
			var viewModel = new WeightViewModel { MeasureName = baseMeasureWeightSystemKeyword };
			return View(viewKey, viewModel);
		}
	}
}
