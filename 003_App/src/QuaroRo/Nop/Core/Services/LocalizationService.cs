/*
 * Adapts nopCommerce's localization and language services to the plugin-facing
 * ILocalizationService, copying between nop's LocaleStringResource entities and the plugin model.
 * Methods that take a plugin Language first turn it into a nop language id through base-class
 * helpers. If that lookup fails, GetAllResources returns an empty list, InsertResource does
 * nothing and UpdateResource throws. InstallResource and UninstallResource ignore the Language
 * type and instead walk every language returned by GetAllLanguages(true), writing or removing the
 * named key in each.
 */
using System.Collections.Generic;
using System.Linq;
using QuaroRo.Plugins.Core.Base;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using Nop.Services.Localization;
using NopLocalization = Nop.Core.Domain.Localization;
using PluginLocalization = QuaroRo.Plugins.Core.Models;

namespace QuaroRo.Nop.Core.Services
{
    public class LocalizationService : QuaroRoNopService, QuaroRo.Plugins.Core.Interfaces.Platform.ILocalizationService
    {

        private readonly global::Nop.Services.Localization.ILocalizationService _nopLocalizationService;
        private readonly global::Nop.Services.Localization.ILanguageService _nopLanguageService;
        private readonly ILogger _logger;

        /// <summary>
        /// The identity convertor goes only to the base class, whose helpers translate language and
        /// record ids between the plugin and nop.
        /// </summary>
        public LocalizationService(global::Nop.Services.Localization.ILocalizationService nopLocalizationService, global::Nop.Services.Localization.ILanguageService nopLanguageService, ILogger logger, IIdentityConvertor<int> identityConvertor) : base(identityConvertor)
        {
            _nopLocalizationService = nopLocalizationService;
            _nopLanguageService = nopLanguageService;
            _logger = logger;
        }

        public List<LocaleStringResource> GetAllResources(Language language)
        {
            if (TryGetLanguageId(language, out int nopLanguageId))
            {
                // Only name and value are copied here, so the returned items keep the model's
                // default Id, unlike the single-resource GetResource below.
                return _nopLocalizationService.GetAllResources(nopLanguageId).Select(c => new LocaleStringResource()
                {
                    ResourceName = c.ResourceName,
                    ResourceValue = c.ResourceValue
                }).ToList();
            }

            return new List<LocaleStringResource>();
        }

        public string GetResource(string resourceName)
        {
            return _nopLocalizationService.GetResource(resourceName);
        }

        public LocaleStringResource GetResource(Language language, string resourceName)
        {
            // The id comes from GetLanguageId rather than TryGetLanguageId, so this method has no
            // empty-result branch for a language that cannot be mapped.
            var nopStringResource = _nopLocalizationService.GetLocaleStringResourceByName(resourceName, GetLanguageId(language));

            // A key missing for that language gives null rather than an empty model.
            if (nopStringResource == null)
            {
                return null;
            }

            var item = new PluginLocalization.LocaleStringResource();
            // The id is copied into a local because GetPluginId takes its argument by ref.
            int nopResourceId = nopStringResource.Id;
            item.Id = GetPluginId(ref nopResourceId);
            item.ResourceName = nopStringResource.ResourceName;
            item.ResourceValue = nopStringResource.ResourceValue;

            return item;
        }


        public void InsertResource(Language language, LocaleStringResource localResource)
        {
            // No existing key is looked up first, so each call asks nop to insert a new row; an
            // unmapped language skips the insert without any signal.
            if (TryGetLanguageId(language, out int nopLanguageId))
            {
                var resource = new NopLocalization.LocaleStringResource();
                resource.LanguageId = nopLanguageId;
                resource.ResourceName = localResource.ResourceName;
                resource.ResourceValue = localResource.ResourceValue;
                _nopLocalizationService.InsertLocaleStringResource(resource);
            }
        }


        public void InstallResource(LocaleStringResource localResource)
        {
            // Each call acts as an upsert for every language. For example, with two languages
            // where only the second already has the key, the first gets an insert and the second
            // an update, and both end up with the same value.
            var nopLanguages = _nopLanguageService.GetAllLanguages(true);

            foreach (var nopLanguage in nopLanguages)
            {
                var resource = _nopLocalizationService.GetLocaleStringResourceByName(localResource.ResourceName, nopLanguage.Id, false);
                if (resource == null)
                {
                    resource = new NopLocalization.LocaleStringResource();
                    resource.LanguageId = nopLanguage.Id;
                    resource.ResourceName = localResource.ResourceName;
                    resource.ResourceValue = localResource.ResourceValue;
                    _nopLocalizationService.InsertLocaleStringResource(resource);
                }
                else
                {
                    resource.ResourceValue = localResource.ResourceValue;
                    _nopLocalizationService.UpdateLocaleStringResource(resource);
                }
            }
        }

        public void UninstallResource(string resourceName)
        {
            var nopLanguages = _nopLanguageService.GetAllLanguages(true);

            foreach (var nopLanguage in nopLanguages)
            {
                // A language that lacks the key is passed over, so calling this twice, or for a
                // key that was never installed, deletes nothing further.
                var resource = _nopLocalizationService.GetLocaleStringResourceByName(resourceName, nopLanguage.Id, false);
                if (resource != null)
                {
                    _nopLocalizationService.DeleteLocaleStringResource(resource);
                }
            }
        }



        public void UpdateResource(Language language, LocaleStringResource localeResource)
        {
            // Unlike InsertResource, an unmapped language here is an error rather than a silent
            // no-op.
            if (!TryGetLanguageId(language, out int nopLanguageId))
            {
                throw new System.Exception("LocalizedService plugin issue. Can't find anguage id.");
            }

            var nopResource = _nopLocalizationService.GetLocaleStringResourceByName(localeResource.ResourceName, nopLanguageId);
            // A key that does not yet exist is not created; the call just returns.
            if (nopResource == null)
            {
                return;
            }

            // A null or empty value removes the resource for this language instead of storing an
            // empty string.
            if (string.IsNullOrEmpty(localeResource.ResourceValue))
            {
                _nopLocalizationService.DeleteLocaleStringResource(nopResource);
            }
            else
            {
                nopResource.ResourceValue = localeResource.ResourceValue;
                _nopLocalizationService.UpdateLocaleStringResource(nopResource);
            }
        }
    }
}
