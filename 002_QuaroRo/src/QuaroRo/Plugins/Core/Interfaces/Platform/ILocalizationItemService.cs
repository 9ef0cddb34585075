/*
 * Stores per-language values for properties of Item subclasses, with the property picked by an
 * expression such as x => x.Name. Values can be inserted, saved for a language id, read back, or
 * all deleted for one item Identity.
 */
using QuaroRo.Plugins.Core.Models;

using System;
using System.Linq.Expressions;

namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
    public interface ILocalizationItemService
    {
        void InsertLocalizedValue<T, TPropType>(T item, Expression<Func<T, TPropType>> keySelector) where T : Item;

        void SaveLocalizedValue<T, TPropType>(T item, Expression<Func<T, TPropType>> keySelector, TPropType localeValue, int languageId) where T : Item;

        TPropType GetLocalized<T, TPropType>(T item, Expression<Func<T, TPropType>> keySelector, int languageId, bool returnDefaultValue = true, bool ensureTwoPublishedLanguages = true) where T : Item;

        /// <summary>
        /// When the selected property is a string, C# picks this overload over the generic one,
        /// because its parameter types are more specific.
        /// </summary>
        string GetLocalized<T>(T item, Expression<Func<T, string>> keySelector, int languageId, bool returnDefaultValue = true, bool ensureTwoPublishedLanguages = true) where T : Item;

        void DeleteItemLocalizations<T>(Identity item) where T : Item;
    }

}
