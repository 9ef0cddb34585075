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
        private Dictionary<string, string> _editedResources;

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
            _editedResources = new Dictionary<string, string>();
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
        /// Keeps an edited text of a resource in a dictionary by name, apart from the returned
        /// list: the list gives each resource one text for every language, so an edit in another
        /// language must not replace it.
        /// </summary>
        protected void ResourceEditedDictionary(string name, string value)
        {
            _editedResources[name] = value;
        }
    }
}
