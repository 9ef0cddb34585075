/*
 * Carries the values a view needs: URLs for loading, deleting, exporting and editing resources,
 * grid paging settings, localized labels and messages, and the entity, object and property the
 * view works on. No property has an initializer, so strings stay null and numbers stay 0 unless
 * the code that builds this object sets them.
 */
using System;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.ViewModels
{
    public class UIValues
    {
		public string ColumnResourceName { get; set; }
		public string GetResourcesUrl { get; set; }
		public string DeleteResourceUrl { get; set; }
		public string DownloadCsvUrl { get; set; }
		public string EditorUrl { get; set; }
		#region Localization
		/// <summary>
		/// The default page size is a number, while the page-size label below is text.
		/// </summary>
		public Int32 DefaultGridPageSize { get; set; }
		public string GridPageSize { get; set; }

		//local resources
		public string Edit { get; set; }
		public string Update { get; set; }
		public string Cancel { get; set; }
		public string Delete { get; set; }
		public string ErrorSameLanguages { get; set; }
		public string ProductsMenuLabel { get; set; }
		public string FieldValueLabel { get; set; }
		public string FieldLocalizedValueLabel { get; set; }
		public string FieldDefaultValueLabel { get; set; }
		public string FieldSearchValueLabel { get; set; }
		public string LoadingTranslatedValuesLabel { get; set; }
		public string SearchPlaceholder { get; set; }
		public string ExportAsCsvText { get; set; }
		public string OnlyCurrentPageLabel { get; set; }
		public string OperationFailedTryAgainText { get; set; }
		public string ResultsNotFoundText { get; set; }
		public string UnclassifiedLabel { get; set; }
		public string GoBackText { get; set; }
		#endregion

		public string EntityId { get; set; }
		public string ObjectName { get; set; }
		public string PropertyName { get; set; }
	}
}
