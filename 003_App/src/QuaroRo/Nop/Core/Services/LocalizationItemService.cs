/*
 * Stores and reads per-language text for item properties as rows in the host's localized-property
 * repository. A row is keyed by the item's integer entity id, the language id, a group made of the
 * plugin system name and the item type name, and the property name. InsertLocalizedValue copies
 * the current value to every language through SaveLocalizedValue, which inserts, updates or
 * deletes one row; GetLocalized reads that row back and converts it to the property type. Every
 * path builds its keys through GetProperty, GetLocaleKeyGroup and GetLocaleKey, so rows written
 * and rows read always use the same key.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using QuaroRo.Plugins.Core.Base;
using QuaroRo.Plugins.Core.Models;
using Nop.Core.Caching;
using Nop.Core.Data;
using Nop.Core.Domain.Localization;

namespace QuaroRo.Nop.Core.Services
{
    /// <summary>
    /// Keeps localized values of item properties as the host's localized properties. The key group
    /// is the plugin's system name and the item type, the key is the property name.
    /// </summary>
    public class LocalizationItemService : QuaroRo.Plugins.Core.Interfaces.Platform.ILocalizationItemService
    {
        /// <summary>
        /// Turns Identity values into the integer EntityId the repository rows use.
        /// </summary>
        private readonly IIdentityConvertor<int> _identityConvertor;
        private readonly global::Nop.Services.Localization.ILanguageService _languageService;
        private readonly IRepository<LocalizedProperty> _localizedPropertyRepository;
        private readonly string _pluginSystemName;

        public LocalizationItemService(IIdentityConvertor<int> identityConvertor, global::Nop.Services.Localization.ILanguageService languageService, IStaticCacheManager cacheManager, IRepository<LocalizedProperty> localizedPropertyRepository, LocalizationSettings localizationSettings, string pluginSystemName)
        {
            _identityConvertor = identityConvertor;
            _languageService = languageService;
            _localizedPropertyRepository = localizedPropertyRepository;
            _pluginSystemName = pluginSystemName;
        }

        /// <summary>
        /// Stores the item's current value of the property for every language.
        /// </summary>
        public void InsertLocalizedValue<T, TPropType>(T item, Expression<Func<T, TPropType>> keySelector) where T : Item
        {
            // The selector is compiled and run once, and that one value is written for every
            // language.
            var value = keySelector.Compile()(item);
            // Each language in the list returned for true gets its own row, so three languages
            // give three rows holding the same text.
            foreach (var language in _languageService.GetAllLanguages(true))
            {
                SaveLocalizedValue(item, keySelector, value, language.Id);
            }
        }

        /// <summary>
        /// An empty value removes the stored one.
        /// </summary>
        public void SaveLocalizedValue<T, TPropType>(T item, Expression<Func<T, TPropType>> keySelector, TPropType localeValue, int languageId) where T : Item
        {
            var localeKeyGroup = GetLocaleKeyGroup<T>();
            var localeKey = GetLocaleKey(keySelector);
            var entityId = _identityConvertor.FromIdentity(item.Id);
            // Invariant culture keeps numbers such as 1.5 stored as "1.5" on any server; a null
            // value becomes an empty string and therefore takes the delete path.
            var value = Convert.ToString(localeValue, CultureInfo.InvariantCulture);

            // If several rows share all four key parts, only the first one found is updated or
            // deleted.
            var property = GetProperty(entityId, languageId, localeKeyGroup, localeKey);

            if (property != null)
            {
                // Whitespace-only text counts as empty, so saving "  " deletes the stored row.
                if (string.IsNullOrWhiteSpace(value))
                {
                    _localizedPropertyRepository.Delete(property);
                }
                else
                {
                    property.LocaleValue = value;
                    _localizedPropertyRepository.Update(property);
                }
            }
            else if (!string.IsNullOrWhiteSpace(value))
            {
                _localizedPropertyRepository.Insert(new LocalizedProperty
                {
                    EntityId = entityId,
                    LanguageId = languageId,
                    LocaleKeyGroup = localeKeyGroup,
                    LocaleKey = localeKey,
                    LocaleValue = value
                });
            }
        }

        /// <summary>
        /// Falls back to the item's own value when nothing is stored for the language (if
        /// returnDefaultValue), and reads no stored value when fewer than two languages are
        /// published (if ensureTwoPublishedLanguages).
        /// </summary>
        public TPropType GetLocalized<T, TPropType>(T item, Expression<Func<T, TPropType>> keySelector, int languageId, bool returnDefaultValue = true, bool ensureTwoPublishedLanguages = true) where T : Item
        {
            var result = default(TPropType);
            var resultStr = string.Empty;

            // A languageId of 0 or below skips the lookup; with ensureTwoPublishedLanguages set
            // and only one language returned by GetAllLanguages(), stored values are ignored and
            // only the fallback below can apply.
            if (languageId > 0 && (!ensureTwoPublishedLanguages || _languageService.GetAllLanguages().Count > 1))
            {
                var localeKeyGroup = GetLocaleKeyGroup<T>();
                var localeKey = GetLocaleKey(keySelector);
                var entityId = _identityConvertor.FromIdentity(item.Id);

                // A missing row leaves resultStr null, which the fallback check below treats like
                // an empty string.
                resultStr = GetProperty(entityId, languageId, localeKeyGroup, localeKey)?.LocaleValue;

                if (!string.IsNullOrEmpty(resultStr))
                {
                    // Stored text that Convert.ChangeType cannot turn into TPropType throws here
                    // instead of falling back; for a decimal property, "1.5" becomes 1.5m.
                    result = (TPropType)Convert.ChangeType(resultStr, typeof(TPropType), CultureInfo.InvariantCulture);
                }
            }

            // Example: languageId 0 with returnDefaultValue true returns the item's own value;
            // with returnDefaultValue false it returns default(TPropType), which is null for a
            // string.
            if (string.IsNullOrEmpty(resultStr) && returnDefaultValue)
            {
                result = keySelector.Compile()(item);
            }

            return result;
        }

        /// <summary>
        /// Forwards to the generic overload so callers with string properties give only the item
        /// type.
        /// </summary>
        public string GetLocalized<T>(T item, Expression<Func<T, string>> keySelector, int languageId, bool returnDefaultValue = true, bool ensureTwoPublishedLanguages = true) where T : Item
        {
            return GetLocalized<T, string>(item, keySelector, languageId, returnDefaultValue, ensureTwoPublishedLanguages);
        }

        /// <summary>
        /// Takes a bare Identity instead of an item and removes the rows of every language and
        /// every property for that entity within T's group.
        /// </summary>
        public void DeleteItemLocalizations<T>(Identity item) where T : Item
        {
            var localeKeyGroup = GetLocaleKeyGroup<T>();
            var entityId = _identityConvertor.FromIdentity(item);

            // ToList loads the matching rows first, so Delete receives a finished list rather than
            // a live query.
            _localizedPropertyRepository.Delete(_localizedPropertyRepository.Table
                .Where(p => p.EntityId == entityId && p.LocaleKeyGroup == localeKeyGroup)
                .ToList());
        }

        private LocalizedProperty GetProperty(int entityId, int languageId, string localeKeyGroup, string localeKey)
        {
            return _localizedPropertyRepository.Table.FirstOrDefault(p => p.EntityId == entityId
                && p.LanguageId == languageId
                && p.LocaleKeyGroup == localeKeyGroup
                && p.LocaleKey == localeKey);
        }

        /// <summary>
        /// Example: plugin system name "P" and T of DeliveryDates give "P.DeliveryDates"; the type
        /// name carries no namespace, and T is the static type argument, not the runtime type of
        /// the item.
        /// </summary>
        private string GetLocaleKeyGroup<T>()
        {
            return $"{_pluginSystemName}.{typeof(T).Name}";
        }

        private static string GetLocaleKey<T, TPropType>(Expression<Func<T, TPropType>> keySelector)
        {
            // Only a direct member access works as a selector: x => x.Name gives "Name", while a
            // body such as x => x.Name.Trim() fails this cast with InvalidCastException.
            return ((MemberExpression)keySelector.Body).Member.Name;
        }
    }
}
