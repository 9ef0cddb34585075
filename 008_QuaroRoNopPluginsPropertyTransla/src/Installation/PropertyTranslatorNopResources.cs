/*
 * Extends the property translator's resource list with the English texts that the admin grid,
 * search box and CSV columns need. SetupResources first lets the base class add its own entries.
 * It then registers each key from PropertyTranslatorStringResources with its default text through
 * AddResource.
 */
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.PropertyTranslator.Installation;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.Installation
{
    /// <summary>
    /// The plugin's resources together with the texts of the admin page and the CSV file.
    /// </summary>
    public class PropertyTranslatorNopResources : PropertyTranslatorResources
    {
        public PropertyTranslatorNopResources(IResourceService resourceService) : base(resourceService)
        {
        }

        /// <summary>
        /// Method to setup list resources
        /// </summary>
        protected override void SetupResources()
        {
            // Runs first so that the base class's entries are in place before these are added.
            base.SetupResources();

            AddResource(PropertyTranslatorStringResources.CommonProducts, "Products");
            // Words in braces, such as {FIELDNAME}, are stored literally in the text, so renaming
            // one must be matched wherever the text is filled in.
            AddResource(PropertyTranslatorStringResources.CommonFilterQuery, "Filter by {FIELDNAME}");
            AddResource(PropertyTranslatorStringResources.CommonFieldName, "Property");
            AddResource(PropertyTranslatorStringResources.CommonLanguage, "language");
            AddResource(PropertyTranslatorStringResources.CommonValue, "value");
            AddResource(PropertyTranslatorStringResources.CommonDefault, "default");
            AddResource(PropertyTranslatorStringResources.FieldValueLabel, "{FIELDNAME}");
            // If {FIELDNAME}, {VALUE} and {LOCALE} are filled with Name, Atlas and de, the label
            // reads "Name Atlas, second de".
            AddResource(PropertyTranslatorStringResources.FieldLocalizedValueLabel, "{FIELDNAME} {VALUE}, second {LOCALE}");
            // Has one placeholder more than the label above: {DEFAULT} stands where that label has
            // the word second.
            AddResource(PropertyTranslatorStringResources.FieldDefaultValueLabel, "{FIELDNAME} {VALUE}, {DEFAULT} {LOCALE}");
            AddResource(PropertyTranslatorStringResources.FieldSearchValueLabel, "Search in {FIELDNAME}");
            AddResource(PropertyTranslatorStringResources.LoadingTranslatedValuesLabel, "Loading the translated values...");
            AddResource(PropertyTranslatorStringResources.SearchByPlaceholderLabel, "Search by value");
            AddResource(PropertyTranslatorStringResources.CommonSearchOperationFailedTryAgain, "The search failed. Choose two different languages and try again.");
            AddResource(PropertyTranslatorStringResources.CommonSearchResultsNotFound, "No results found.");
            AddResource(PropertyTranslatorStringResources.GridUnclassifiedLabel, "Unclassified");
            AddResource(PropertyTranslatorStringResources.CommonGoBackAction, "Go back");
            // These three Csv keys give the column titles of the CSV file: the name, then the two
            // languages compared.
            AddResource(PropertyTranslatorStringResources.CsvName, "Name");
            AddResource(PropertyTranslatorStringResources.CsvFirstLanguage, "First language");
            AddResource(PropertyTranslatorStringResources.CsvSecondLanguage, "Second language");
        }
    }
}
