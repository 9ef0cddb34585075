using System.Collections.Generic;
using QuaroRo.Nop.Core.ViewModels;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.ViewModels {
    /// <summary>
    /// Settings for the translator screen: the two languages, the primary filter, the delimiter
    /// and the page option, plus the option lists the dropdowns are built from.
    /// </summary>
    public class TranslatorSettingsViewModel : QuaroRoViewModel {
        /// <summary>
        /// The option lists start empty rather than null, so they can be filled by AddRange.
        /// </summary>
        public TranslatorSettingsViewModel() {
            PrimaryFilters = new List<SelectListItem>();
            DelimiterOptions = new List<SelectListItem>();
            LanguageOptions = new List<SelectListItem>();
        }

        public string ProductsMenuLabel { get; set; }

        public string PrimaryFilterLabel { get; set; }

        public string FilterQueryLabel { get; set; }

        /// <summary>
        /// Language ids are the values of the language options.
        /// </summary>
        public string MainLanguageId { get; set; }

        public string AnyDefaultLanguageId { get; set; }

        public List<SelectListItem> LanguageOptions { get; set; }

        public ShowMatchCondition DefaultMatchOperation { get; set; }

        public List<SelectListItem> PrimaryFilters { get; set; }

        public Delimiters DefaultDelimiter { get; set; }

        public List<SelectListItem> DelimiterOptions { get; set; }

        public bool OnlyCurrentPage { get; set; }
    }
}
