/*
 * Renders the Zones view for one zone. It wraps the zone id given by the caller in a view model
 * and reads no services or other state.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Web.Framework.Components;
using Nop.Web.Framework.Infrastructure;
using QuaroRo.Nop.Plugins.ZonableShipping.ViewModels;
using QuaroRo.Plugins.Core.Models;
using Nop.Services.Localization;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Components
{
	[ViewComponent(Name = "ZoneRegionComponent")]
	public class ZoneRegionComponent : ViewComponent
	{
		public ZoneRegionComponent()
		{

		}

		public IViewComponentResult Invoke(int zoneId)
		{
			// Like the weight component, this uses a fixed app-relative view path.
			const string viewKey = "~/ZonableShipping/Views/Components/Zones.cshtml";
			var viewModel = new ZoneRegionViewModel
			{
				ZoneId = zoneId
			};

			return View(viewKey, viewModel);
		}
	}
}
