using QuaroRo.Plugins.Core.Interfaces.Plugin;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using System.Collections.Generic;

namespace QuaroRo.Plugins.Core
{
    /// <summary>
    /// Collects a plugin's localized string resources; subclasses fill the list in SetupResources
    /// through AddResource and AddHint.
    /// </summary>
    public abstract class BasePluginResources : IPluginResources
    {
        private readonly IResourceService _resourceService;
        private List<LocaleStringResource> _resources;

        protected abstract void SetupResources();

        /// <summary>
        /// Ctor
        /// </summary>
        public BasePluginResources(IResourceService resourceService)
        {
            _resourceService = resourceService;
        }

        /// <summary>
        /// Get string resources for this plugin
        /// </summary>
        public IEnumerable<LocaleStringResource> GetResources()
        {
            // A new list is created on every call, so repeated calls never accumulate duplicates,
            // and AddResource or AddHint used outside GetResources hits a null list.
            _resources = new List<LocaleStringResource>();
            SetupResources();

            return _resources;
        }

        protected void AddResource(string name, string value)
        {
            _resources.Add(new LocaleStringResource(name, value));
        }

        protected void AddHint(string name, string value)
        {
            // The key is the name mapped through the resource service's hint naming, not the name
            // as given.
            _resources.Add(new LocaleStringResource(_resourceService.CreateHintResourceName(name), value));
        }

        /// <summary>
        /// An edited text of a resource is not added to the returned list: the list gives each
        /// resource one text for every language, so an edit in another language must not replace
        /// it.
        /// </summary>
        protected void ResourceEditedDictionary(string name, string value)
        {
        }
    }
}
