/*
 * Configuration page model with nothing beyond the base view model.
 */
using QuaroRo.Nop.Core.ViewModels;

namespace QuaroRo.Nop.Plugins.Core.ViewModels
{
    public class CorePluginConfigurationViewModel : QuaroRoViewModel
    {
        public CorePluginConfigurationViewModel()
        {
        }
    }
}
