/*
 * Registers the plugin's customer activity type for resource updates and the display strings that
 * go with it. ResourceTranslatorCustomerActivityTypes builds one enabled activity type whose
 * keyword comes from a public constant, so other code can use the same keyword.
 * ResourceTranslatorResources passes the resource service to its base class and, in
 * SetupResources, adds key and text pairs: field labels, their hints and three message templates
 * for activity entries.
 */
using QuaroRo.Plugins.Core;
using QuaroRo.Plugins.Core.Interfaces.Plugin;
using QuaroRo.Plugins.Core.Models;
using System.Collections.Generic;
namespace QuaroRo.Plugins.ResourceTranslator.Installation
{
    /// <summary>
    /// Provides customer activity types provider
    /// </summary>
    public class ResourceTranslatorCustomerActivityTypes : ICustomerActivityTypes
    {
        /// <summary>
        /// The registered activity type takes its SystemKeyword from this constant through
        /// SystemNameUpdatedResource, so code that logs or looks up this activity should use the
        /// constant rather than a copy of the string.
        /// </summary>
        public const string SystemNameUpdatedResourceConst = "QuaroRo.Plugin.ResourceTranslator.CustomerActivityType.UpdateResource";
        /// <summary>
        /// Gets the list of provided activity types
        /// </summary>
        /// <returns>List of a new customer activity types</returns>
        public List<CustomerActivityType> GetSupportedActivityTypes()
        {
            // A new list with a single entry is built on every call, so nothing is shared between
            // callers.
            var activityTypes = new List<CustomerActivityType>()
            {
                new CustomerActivityType
                {
                    // Name is only the display text; the type is identified by SystemKeyword, so
                    // the name can change without touching the keyword.
                    Name = "Translator - Update resource",
                    SystemKeyword = SystemNameUpdatedResource,
                    Enabled = true,
                    Category = PluginStringResources.CustomerActivityCategoryForTypes
                }
            };
            // The caller gets its own list instance, so changes to it do not affect what later
            // calls return.
            return activityTypes;
        }

        /// <summary>
        /// Gets the activity type system name for the updated resource
        /// </summary>
        public string SystemNameUpdatedResource => SystemNameUpdatedResourceConst;
    }

    /// <summary>
    /// Represents plugin resources
    /// </summary>
    public class ResourceTranslatorResources : BasePluginResources
    {
        /// <summary>
        /// Holds no state of its own and only forwards the resource service to the base class.
        /// </summary>
        public ResourceTranslatorResources(Core.Interfaces.Platform.IResourceService resourceService) : base(resourceService)
        {
        }
        
        /// <summary>
        /// Keys are added as pairs where possible: a field label under a key ending in the field
        /// name, and its hint under the same key with ".Hint" appended.
        /// </summary>
        protected override void SetupResources()
        {
            // Uses the shared key from PluginStringResources, so code that reads this text and the
            // text registered here refer to the same key.
            AddResource(PluginStringResources.CustomerActivityUpdateResourceName, "The Translator, update resource");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.Id"                , "Resource name");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.Id.Hint"           , "Updated resource identifier");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.Prop"              , "Property name");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.Prop.Hint"         , "Updated property name in resource");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.Value"             , "Resource instance, property value");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.Value.Hint"        , "Resource instance, property new value");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.StoreId"           , "Store identifier");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.StoreId.Hint"      , "Store identifier for that resource value belongs");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.LanguageId"        , "Language identifier");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.LanguageId.Hint"   , "Language identifier for that resource value belongs");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.Store"             , "Store name");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.Store.Hint"        , "Store name for that resource value belongs");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.Language"          , "Language name");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.Language.Hint"     , "Language name for that resource value belongs");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.Language.Hint"     , "Language name for that resource value belongs");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.OldValue"          , "Old value");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.OldValue.Hint"     , "Resource value before change");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.NewValue"          , "New value");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.NewValue.Hint"     , "Resource value after change");
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.Customer"          , "Customer name");
            // Template for an update where the old value is empty, so it shows only the new value.
            // {0} to {4} fill the lead text, resource, property, store and language, and {5} is
            // the new value, so callers must pass six arguments in that order.
            AddResource(PluginStringResources.CustomerActivityUpdateResourceMessageOldEmpty    , "<b>{0}</b> has been updated new resource <b>{1}</b>, <b>{2}</b> for store <b>{3}</b>, language <b>{4}</b>   Value (new): <b>{5}</b>");
            // Template for an update where the new value is empty. It has the same placeholders as
            // the previous one, but {5} holds the old value instead of the new one.
            AddResource(PluginStringResources.CustomerActivityUpdateResourceMessageNewEmpty    , "<b>{0}</b> has been updated the resource <b>{1}</b>, <b>{2}</b> for store <b>{3}</b>, language <b>{4}</b>   Value (old): <b>{5}</b>");
            // Template for an update where both values are present, so it needs seven arguments.
            // For example, with "a" as {5} and "b" as {6}, the tail renders as "Value (old):
            // <b>a</b> / Value (new): <b>b</b>".
            AddResource(PluginStringResources.CustomerActivityUpdateResourceMessageDifferent   , "<b>{0}</b> has been updated the resource <b>{1}</b>, <b>{2}</b> for store <b>{3}</b>, language <b>{4}</b>   Value (old): <b>{5}</b> / Value (new): <b>{6}</b>");
            // These calls reuse keys already passed to AddResource above and pair them with other
            // texts, most of them in Cyrillic, so they run after the matching AddResource calls.
            ResourceEditedDictionary("Plugins.Res.CustomerActivityUpdateResources.Fields.Id.Hint"          , "Идентификатор обновлённого ресурса");
            ResourceEditedDictionary("Plugins.Res.CustomerActivityUpdateResources.Fields.Prop"             , "Свойство ресурса");
            ResourceEditedDictionary("Plugins.Res.CustomerActivityUpdateResources.Fields.Prop.Hint"        , "Updated property name in resource");
            ResourceEditedDictionary("Plugins.Res.CustomerActivityUpdateResources.Fields.LanguageId.Hint"  , "Идентификатор языка к которому относится значение ресурса");
            ResourceEditedDictionary("Plugins.Res.CustomerActivityUpdateResources.Fields.Store"            , "Название магазина");
            ResourceEditedDictionary("Plugins.Res.CustomerActivityUpdateResources.Fields.Language.Hint"      , "Название языка к которому относится значение ресурса");
            // This hint is added after the ResourceEditedDictionary calls and completes the label
            // and hint pair for the Customer field added earlier.
            AddResource("Plugins.Res.CustomerActivityUpdateResources.Fields.Customer.Hint"      , "Customer who updated the resource");
        }
    }
}
