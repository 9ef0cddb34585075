using QuaroRo.Nop.Core.ViewModels;

namespace QuaroRo.Nop.Plugins.ResourceTranslator.ViewModels
{
    /// <summary>
    /// Provides the ability to select a language.
    /// </summary>
    public class LanguageViewModel : QuaroRoViewModel
    {
        /// <summary>
        /// Gets or sets the title displayed in the header of the page.
        /// </summary>
        public string PageTitle { get; set; }

        /// <summary>
        /// Url the client grid calls to load its setup data.
        /// </summary>
        public string KendoSetupDataUrl { get; set; }
    }
}
