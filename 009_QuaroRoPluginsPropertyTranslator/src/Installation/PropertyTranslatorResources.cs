/*
 * Registers the property translator plugin's default text strings. The class passes the resource
 * service it receives straight to BasePluginResources and overrides SetupResources with a series
 * of AddResource calls. Each call pairs a key from PluginStringResources with its default text.
 * Most texts carry English and Russian in one string, separated by " | ", while a few are in only
 * one language.
 */
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Interfaces.Platform;

namespace QuaroRo.Plugins.PropertyTranslator.Installation
{
    /// <summary>
    /// Represents a basic plugin resource manager
    /// </summary>
    public class PropertyTranslatorResources : BasePluginResources
    {
        /// <summary>
        /// The constructor keeps nothing of its own, so all resource storage goes through the base
        /// class and the service handed to it.
        /// </summary>
        public PropertyTranslatorResources(IResourceService resourceService) : base(resourceService)
        {
        }

        /// <summary>
        /// Method to setup list resources
        /// </summary>
        protected override void SetupResources()
        {
            // The whole "English | Russian" text is stored as a single value, and nothing here
            // splits it, so both languages always appear together.
            AddResource(PluginStringResources.PropertyTranslatorPluginName, "Property translator | регионализация свойств");

            // The keys prefixed ConfigurationModel supply label and title texts, each in the same
            // two-language " | " form.
            AddResource(PluginStringResources.ConfigurationModelAddPropertyTranslation, "Add property translation | добавить перевод наименования свойства");
            AddResource(PluginStringResources.ConfigurationModelCancelPropertyEdit, "Cancel property edit | прекратить редактирование свойства");
            AddResource(PluginStringResources.ConfigurationModelCurrentPropertyTranslations, "Current property translations | текущие переводы наименований свойств");
            AddResource(PluginStringResources.ConfigurationModelCurrentPropertyTranslationsAddHere, "No current property translation. add it here | пока нет текущих переводов наименований свойств. Добавьте их для примера здесь");
            AddResource(PluginStringResources.ConfigurationModelEdit, "Edit | править");
            AddResource(PluginStringResources.ConfigurationModelEditFind, "Find | найти");
            AddResource(PluginStringResources.ConfigurationModelEditHistory, "Current properties translation history | история изменений текущих переводов наименований свойств");
            AddResource(PluginStringResources.ConfigurationModelEditProperty, "Edit property | изменить свойство");
            AddResource(PluginStringResources.ConfigurationModelEditPropertyTitle, "Edit property display name in a language | изменить отображаемое имя свойства в языке");
            AddResource(PluginStringResources.ConfigurationModelEditPropertyWithoutHistoryTitle, "Edit property display name in a language (without saving in history) | изменить отображаемое имя свойства в языке (без сохранения в истории)");
            AddResource(PluginStringResources.ConfigurationModelEditViaCustomerActivity, "Edit via the customer activity log | редактировать через журнал активности пользователей");
            AddResource(PluginStringResources.ConfigurationModelEditWithoutHistory, "and do not track mine changes in history log | и не фиксировать мои изменения в истории");
            AddResource(PluginStringResources.ConfigurationModelPrioricityTitle, "Prioricity to override names | сделать приоритетными эти названия свойств");
            AddResource(PluginStringResources.ConfigurationModelPropertyForEraseHistoryTranslations, "Erase history translations for property | удалить исторические переводы для свойства");
            AddResource(PluginStringResources.ConfigurationModelPropertyId, "Product property Id | идентификатор свойства товара");
            AddResource(PluginStringResources.ConfigurationModelPropertyName, "Product property name (ensure, case sensitive) | имя свойства товара (с учётом регистра)");
            AddResource(PluginStringResources.ConfigurationModelshowIdPropertyL1n, "Show property's Id before name | показать ID свойства перед именем");
            AddResource(PluginStringResources.ConfigurationModelTranslationIsPublished, "Translation is published and shows as global for all | Перевод опубликован и отображается всем как глобальный");
            // The {0} placeholder appears in both language halves, so one formatting argument
            // fills both, and any edit should keep it in each half.
            AddResource(PluginStringResources.ConfigurationModelTranslatorIssueMessage, "Peoblem with recieving or saving data: [{0}] | Проблема с получением или сохранением данных: [{0}]");

            // This value has Russian text only, with no English half and no " | " separator.
            AddResource(PluginStringResources.CustomerActivityUpdateResourceMessageHasBeenChanged, "Произведены изменения");

            // These five keys are added a second time with the same text that they were given
            // above. Change both calls together, or the two registrations will hold different
            // wording.
            AddResource(PluginStringResources.ConfigurationModelAddPropertyTranslation, "Add property translation | добавить перевод наименования свойства");
            AddResource(PluginStringResources.ConfigurationModelCancelPropertyEdit, "Cancel property edit | прекратить редактирование свойства");
            AddResource(PluginStringResources.ConfigurationModelCurrentPropertyTranslations, "Current property translations | текущие переводы наименований свойств");
            AddResource(PluginStringResources.ConfigurationModelEditPropertyTitle, "Edit property display name in a language | изменить отображаемое имя свойства в языке");
            AddResource(PluginStringResources.ConfigurationModelEditPropertyWithoutHistoryTitle, "Edit property display name in a language (without saving in history) | изменить отображаемое имя свойства в языке (без сохранения в истории)");

            // The plugin description is English only, unlike the plugin name above it.
            AddResource(PluginStringResources.PropertyTranslatorPluginDescription, "allows to store shop's properties in any language and show them by user preferences");
            // PropertyTranslatorCustomerActivityTypes uses this key as the Name of its single
            // activity type, so changing this text changes the name that type is registered with.
            AddResource(PluginStringResources.CustomerActivityUpdatedLocaleResourceMessage, "Editing of property translation | редактирование перевода имени свойства");
            // The format needs five arguments in a fixed order: customer, language, resource, old
            // value, then new value, which fill {0} through {4}. The old and new values are
            // wrapped in escaped quotes, and any caller must pass all five arguments.
            AddResource(PluginStringResources.CustomerActivityResourcesModified, "Update translation for a customer: {0} and a language: {1} for resource {2} from \"{3}\"(old) to \"{4}\"(new)");
            // This value, like the "changes made" message, holds Russian text only.
            AddResource(PluginStringResources.CustomerActivityUpdateResourceMessageDeleted, "Перевод удалён");
        }
    }
}
