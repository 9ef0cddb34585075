/*
 * Filter value for IPluginFinderService: QuaroRo (0) or All (1).
 */
namespace QuaroRo.Plugins.Core.Models
{
	public enum PluginSource
	{
		QuaroRo = 0,

		All = 1
	}
}
