/*
 * View model for the language page: its title and the URL for Kendo setup data.
 */
using QuaroRo.Nop.Core.ViewModels;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.ViewModels {
    public class LanguageViewModel: QuaroRoViewModel {
        public string PageTitle { get; set; }
        public string KendoSetupDataUrl { get; set; }
    }
}
