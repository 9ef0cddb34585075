/*
 * Adds plain integer Identity and EntityIdentity fields to the inherited Identity-typed ids.
 */
namespace QuaroRo.Nop.Plugins.PropertyTranslator {
    public class TypedStringPropertyResource: StringPropertyResource {
        public TypedStringPropertyResource() {
        }

        public int Identity { get; set; }

        public int EntityIdentity { get; set; }
    }
}
