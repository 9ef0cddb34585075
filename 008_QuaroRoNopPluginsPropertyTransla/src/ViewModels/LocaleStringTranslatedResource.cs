namespace QuaroRo.Nop.Plugins.PropertyTranslator.ViewModels
{
    /// <summary>
    /// One grid row: a property of an entity with its value in the default and the other language.
    /// </summary>
    public class LocaleStringTranslatedResource
    {
        public int Id { get; set; }

        /// <summary>
        /// Id of the entity the property belongs to.
        /// </summary>
        public int ResourceId { get; set; }

        public int DefaultLanguageId { get; set; }

        public int AnyLanguageId { get; set; }

        /// <summary>
        /// Entity name, e.g. Product.
        /// </summary>
        public string ResourceName { get; set; }

        public string FieldName { get; set; }

        public string DefaultValue { get; set; }

        public string AnyValue { get; set; }
    }
}
