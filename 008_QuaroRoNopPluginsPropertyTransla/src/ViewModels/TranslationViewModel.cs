using System.Collections.Generic;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.ViewModels
{
    /// <summary>
    /// Editor of one property of one entity: a value per language.
    /// </summary>
    public class TranslationViewModel
    {
        /// <summary>
        /// Id of the entity.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Entity name, e.g. Product.
        /// </summary>
        public string ResourceName { get; set; }

        public string ResourceFieldName { get; set; }

        public List<TranslationLocalizedViewModel> Locales { get; set; } = new List<TranslationLocalizedViewModel>();

        public PropertyEditor PropertyEditor { get; set; }

        public bool ShowSwitchButton { get; set; }
    }

    public class TranslationLocalizedViewModel
    {
        /// <summary>
        /// Id of the language.
        /// </summary>
        public int Id { get; set; }

        public string LanguageName { get; set; }

        public string Value { get; set; }
    }
}
