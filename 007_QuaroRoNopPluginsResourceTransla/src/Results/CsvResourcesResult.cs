/*
 * Supplies the header and row values for a CSV export of a translation search result by overriding
 * its CsvResult base.
 */
using System.Collections.Generic;
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Core.Models;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.ResourceTranslator.Models;

namespace QuaroRo.Nop.Plugins.ResourceTranslator.Results
{
    public class CsvResourcesResult : CsvResult
    {
        private readonly CsvResourcesSettings _resourceSettings;

        public CsvResourcesResult(IBlobService blobService, ILogger logger, CsvResourcesSettings resourceSettings, CsvSettings settings) : base(blobService, logger, settings)
        {
            _resourceSettings = resourceSettings;
        }

        protected override string[] WriteHeaders()
        {
            // The column order must match the cells built below: destination values sit under the
            // second language, source values under the first.
            string[] headers = new string[3];
            headers[0] = "ResourceName";
            headers[1] = _resourceSettings.SecondLanguage.Name;
            headers[2] = _resourceSettings.FirstLanguage.Name;

            return headers;
        }

        /// <summary>
        /// This is an iterator, so Result is read only once enumeration starts.
        /// </summary>
        protected override IEnumerable<string[]> GetLineValues()
        {
            SearchResult result = _resourceSettings.Result;

            foreach (TranslatedStringResource resource in result.Resources)
            {
                // Gives one row per resource, for example a Value of "Hello" with a destination of
                // "Hallo" gives [Name, "Hallo", "Hello"].
                yield return new string[] {resource.Name, resource.DestinationResourceValue, resource.Value};
            }
        }
    }
}
