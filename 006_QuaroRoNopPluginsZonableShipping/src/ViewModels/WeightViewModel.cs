/*
 * Carries a provider id, a measure name and an upper weight bound, whose display label comes from
 * a Nop resource key.
 */
using Nop.Web.Framework.Mvc.ModelBinding;
using QuaroRo.Nop.Core.ViewModels;

namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels
{
	public class WeightViewModel : QuaroRoViewModel
	{
		public int ShippingProviderId { get; set; }
		public string MeasureName { get; set; }
		[NopResourceDisplayName("QuaroRo.ZonableShipping.Label.To")]
		public decimal WeightUpTo { get; set; }
	}
}
