/*
 * Holds values for a user interface as settable properties: a column label, endpoint addresses,
 * grid paging, button captions and status messages. It has no behavior of its own, so callers fill
 * every value.
 */
namespace QuaroRo.Nop.Plugins.ResourceTranslator.ViewModels
{
    public class UIValues
    {
        public string ColumnResourceName { get; set; }

        public string GetResourcesUrl { get; set; }

        public string UpdateResourceUrl { get; set; }

        public string DeleteResourceUrl { get; set; }

        public string DownloadCsvUrl { get; set; }

        /// <summary>
        /// This page size is an integer.
        /// </summary>
        public int DefaultGridPageSize { get; set; }

        /// <summary>
        /// This page size is text, unlike DefaultGridPageSize.
        /// </summary>
        public string GridPageSize { get; set; }

        public string Edit { get; set; }

        public string Update { get; set; }

        public string Cancel { get; set; }

        public string Delete { get; set; }

        /// <summary>
        /// The message's name refers to the same language being chosen twice.
        /// </summary>
        public string ErrorSameLanguages { get; set; }

        public string StringResourceFilter { get; set; }

        public string ImportResourcesUrl { get; set; }

        public string OperationSuccess { get; set; }

        public string OperationFail { get; set; }

        public string InteractionSuccess { get; set; }

        public string InteractionFail { get; set; }

        public string NothingFound { get; set; }
    }
}
