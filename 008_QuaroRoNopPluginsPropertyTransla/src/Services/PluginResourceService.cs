/*
 * Fits the shared property translator service to string property resources. It adds no behaviour
 * of its own and only passes its injected dependencies, plus the plugin descriptor instance, to
 * the base constructor.
 */
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.PropertyTranslator.Interfaces;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.Services
{
    public class PluginResourceService : QuaroRo.Plugins.PropertyTranslator.PropertyTranslatorService<StringPropertyResource>
	{
        private readonly ILocalizationService _localizationService;

        /// <summary>
        /// The base constructor takes these arguments in a different order (plugin before logger,
        /// language service last), so a change to either signature must keep that mapping.
        /// </summary>
        public PluginResourceService(IPropertyTranslatorRepository<StringPropertyResource> repository
			, ILocalizationService localizationService
			, ILanguageService languageService
			, ICustomerActivityService customerActivityService
            , ILogger logger
            , IPlugin plugin
            ) : base(repository, localizationService, customerActivityService, plugin, logger, languageService, Support.PluginDescriptor.Instance)
        {
            _localizationService = localizationService;
        }
    }
}
