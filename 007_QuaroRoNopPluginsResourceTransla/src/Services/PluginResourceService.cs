/*
 * Specializes ResourceTranslatorService by forwarding all injected dependencies to its
 * constructor, adding a plugin descriptor taken from a static instance.
 */
using QuaroRo.Plugins.ResourceTranslator;
using QuaroRo.Plugins.ResourceTranslator.Interfaces;
using QuaroRo.Plugins.Core.Interfaces.Platform;

namespace QuaroRo.Nop.Plugins.ResourceTranslator.Services
{
    public class PluginResourceService : ResourceTranslatorService
    {
        private readonly ILocalizationService _localizationService;

        /// <summary>
        /// The base constructor takes these arguments in a different order than this constructor
        /// declares them, so any signature change must keep that mapping aligned.
        /// </summary>
        public PluginResourceService (IResourceTranslatorRepository repository,
            ILocalizationService localizationService,
            ILanguageService languageService,
            ICustomerActivityService customerActivityService,
            ILogger logger,
            IPlugin plugin)
            : base(repository, localizationService, customerActivityService, plugin, logger, languageService, global::Constants.PluginDescriptor.Instance)
        {
            // Keeps a reference to the same localization service instance passed to the base.
            _localizationService = localizationService;
        }
    }
}
