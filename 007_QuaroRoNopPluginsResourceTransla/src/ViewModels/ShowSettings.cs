/*
 * Four choices for which resources to show, used by view models.
 */
using Nop.Web.Framework;
using Nop.Web.Framework.Mvc;

namespace QuaroRo.Nop.Plugins.ResourceTranslator.ViewModels
{
	public enum ShowSettings
	{
		FirstResourceNotTranslated,
		SecondResourceNotTranslated,
		Same,
		All
	}
}
