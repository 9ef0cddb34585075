/*
 * Carries the data for the translator settings page: the chosen source and destination language
 * ids, the match condition and delimiter choices, and the SelectListItem lists that feed the
 * dropdowns for them. The constructor creates the three lists empty, so a caller can add items
 * straight away without a null check. Several properties take their display labels from resource
 * keys through NopResourceDisplayName.
 */
using System.Collections.Generic;
using QuaroRo.Nop.Core.ViewModels;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Infrastructure;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Services.Configuration;
using Nop.Services.Localization;

namespace QuaroRo.Nop.Plugins.ResourceTranslator.ViewModels {
    public class TranslatorSettingsViewModel : QuaroRoViewModel {
        public TranslatorSettingsViewModel() {
            Languages = new List<SelectListItem>();
            Delimiters = new List<SelectListItem>();
            MatchConditions = new List<SelectListItem>();
        }

        /// <summary>
        /// Kept as a string, unlike the int ids in SearchTranslatorFilter; SelectListItem.Value is
        /// also a string, so the two can be compared directly.
        /// </summary>
        [NopResourceDisplayName("QuaroRo.ResourceTranslator.Label.SourceLanguage")]
        public string SourceLanguageId { get; set; }

        [NopResourceDisplayName("QuaroRo.ResourceTranslator.Label.DestinationLanguage")]
        public string DestinationLanguageId { get; set; }

        public List<SelectListItem> Languages { get; set; }

        public List<SelectListItem> MatchConditions { get; set; }

        [NopResourceDisplayName("QuaroRo.ResourceTranslator.PrimaryFilter.Label.FilterConditions")]
        public ShowMatchCondition ShowMatchCondition { get; set; }

        public string TitleResourceName { get; set; }

        public string PageTitle { get; set; }

        public string KendoSetupDataUrl { get; set; }

        [NopResourceDisplayName("QuaroRo.ResourceTranslator.Label.CurrentPageOnly")]
        public bool CurrentPageOnly { get; set; }

        [NopResourceDisplayName("QuaroRo.ResourceTranslator.Label.Delimiter")]
        public Delimiters Delimiter { get; set; }

        public List<SelectListItem> Delimiters { get; set; }

        /// <summary>
        /// Labels of the resource filter and of the sort.
        /// </summary>
        public string StringResourceFilter { get; set; }

        public string StringResourceSort { get; set; }

        public bool IsRTL { get; set; }
    }
}
