/*
 * Binds the entityId, objectName, propertyName, propertyEditor and switchEditor query parameters
 * that select one entity property and its editor.
 */
using Microsoft.AspNetCore.Mvc;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.ViewModels {
    public class PropertyQueryViewModel {
        public PropertyQueryViewModel() {
        }

        /// <summary>
        /// A missing entityId binds as 0.
        /// </summary>
        [FromQuery(Name = "entityId")]
        public int EntityId { get; set; }

        [FromQuery(Name = "objectName")]
        public string ObjectName { get; set; }

        [FromQuery(Name = "propertyName")]
        public string PropertyName { get; set; }

        [FromQuery(Name = "propertyEditor")]
        public PropertyEditor PropertyEditor { get; set; }

        /// <summary>
        /// A missing switchEditor binds as false.
        /// </summary>
        [FromQuery(Name = "switchEditor")]
        public bool SwitchEditor { get; set; }
    }
}
