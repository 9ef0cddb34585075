using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Core.Models;
using QuaroRo.Nop.Plugins.PropertyTranslator.Installation;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using System.Collections.Generic;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.Results
{
    public class CsvResourcesResult : CsvResult
    {
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Supplies the header language codes and the rows; FirstLanguage and SecondLanguage must
        /// be non-null or WriteHeaders throws.
        /// </summary>
        private readonly CsvResourcesSettings _resourceSettings;

        public CsvResourcesResult(ILocalizationService localizationService
            , IBlobService blobService
            , ILogger logger
            , CsvResourcesSettings resourceSettings
            , CsvSettings settings
            ) :base(blobService, logger, settings)
        {
            _localizationService = localizationService;
            _resourceSettings = resourceSettings;
        }

        /// <summary>
        /// Five headers: three localized labels, then the two language codes. GetLineValues yields
        /// five values per row in the same order, so both arrays must change together.
        /// </summary>
        protected override string[] WriteHeaders()
        {
            var name = _localizationService.GetResource(PropertyTranslatorStringResources.CsvName);
            var firstLanguage = _localizationService.GetResource(PropertyTranslatorStringResources.CsvFirstLanguage);
            var secondLanguage = _localizationService.GetResource(PropertyTranslatorStringResources.CsvSecondLanguage);
            var headers = new string[]
            {
                name,
                firstLanguage,
                secondLanguage,
                _resourceSettings.FirstLanguage.UniqueSeoCode,
                _resourceSettings.SecondLanguage.UniqueSeoCode
            };
            return headers;
        }

        /// <summary>
        /// Lazy iterator: rows are read from Result.Resources only while the file is written, so Result
        /// must be set before the output is produced.
        /// </summary>
        protected override IEnumerable<string[]> GetLineValues()
        {
            // A null Result or a null list throws during enumeration; an empty list yields a file
            // with the header row only.
            var search = _resourceSettings.Result;

			foreach (var resource in search.Resources)
			{
				var values = new string[]
				{
						$"{resource.Group}.{resource.EntityId}.{resource.PropertyName}",
						resource.Value,
						resource.DestinationResourceValue,
						_resourceSettings.FirstLanguage.UniqueSeoCode,
						_resourceSettings.SecondLanguage.UniqueSeoCode
				};
				yield return values;
			}
		}
    }
}
