// Stand-in for the host (Nop.*): a display name read from the locale string resources of the working language.
using System.ComponentModel;
using Nop.Core;
using Nop.Core.Infrastructure;
using Nop.Services.Localization;

namespace Nop.Web.Framework.Mvc.ModelBinding
{
    /// <summary>
    /// Represents model attribute that specifies the display name by passed key of the locale resource
    /// </summary>
    public sealed class NopResourceDisplayNameAttribute : DisplayNameAttribute
    {
        public NopResourceDisplayNameAttribute(string resourceKey) : base(resourceKey)
        {
            ResourceKey = resourceKey;
        }

        /// <summary>
        /// Gets or sets the resource key
        /// </summary>
        public string ResourceKey { get; set; }

        /// <summary>
        /// Gets the display name: the resource value of the working language
        /// </summary>
        public override string DisplayName
        {
            get
            {
                var workingLanguageId = EngineContext.Current.Resolve<IWorkContext>().WorkingLanguage.Id;
                return EngineContext.Current.Resolve<ILocalizationService>().GetResource(ResourceKey, workingLanguageId, false);
            }
        }
    }
}
